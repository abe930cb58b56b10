using System;
using System.IO;
using System.Linq;
using beamer;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.crosssections.library
{
    /// <summary>Picks one of the strings given (a column of rows): Selections[0, 0] is the row picked.</summary>
    class StringPicker
    {
        public double[] dimensions;
        public string[][] InputValues = new string[0][];
        public int[,] Selections = new int[1, 1];
        /// <summary>Told when the user picks a row.</summary>
        public Action picked;

        /// <summary>Selects the rows holding the strings given.</summary>
        public void evaluateGivenStrings(string[] given)
        {
            for (var column = 0; column < given.Length && column < Selections.GetLength(1); column++)
                Selections[0, column] = Math.Max(0, Array.FindIndex(InputValues, row => row[column] == given[column]));
        }

        /// <summary>Shows a button per row in the view; pressing one picks its row.</summary>
        public void renderItems(PortableGroupView into, string[] labels)
        {
            var height = into.frame.height / Math.Max(labels.Length, 1);
            for (var i = 0; i < labels.Length; i++)
            {
                var row = i;
                var button = new LabelButtonUIViewEx { Text = labels[i] };
                into.addSubviews(button);
                button.frame = new rectangle(0, i * height, into.frame.width, height);
                button.onClick = _ => { Selections[0, 0] = row; picked?.Invoke(); };
            }
        }
    }
}
