/*
 * Carries one context-menu action's settings as plain get/set properties, each a pass-through to
 * its own private field with no checks or side effects.
 */
using System;
using System.Collections.Generic;

namespace jalrofen.view
{
    internal class ContextAction
    {
        public string commandId
        {
            get { return this._commandId; }
            set          
			{
				this._commandId = value;
			}
        }
				
        /// <summary>
        /// Nullable, so null stands for no background colour; it stays null until a colour is set.
        /// </summary>
        public System.Nullable<jalrofen.drawing.color> backgroundColor
        {
            get { return this._backgroundColor; }
            set          
			{
				this._backgroundColor = value;
			}
        }
				
        public jalrofen.drawing.Bitmap image
        {
            get { return this._image; }
            set          
			{
				this._image = value;
			}
        }
				
        public string text
        {
            get { return this._text; }
            set          
			{
				this._text = value;
			}
        }
				
        public bool isDelete
        {
            get { return this._isDelete; }
            set          
			{
				this._isDelete = value;
			}
        }
		
		private string _commandId;
		private Nullable<jalrofen.drawing.color> _backgroundColor;
		private jalrofen.drawing.Bitmap _image;
		private string _text;
		private bool _isDelete;
		/// <summary>
		/// Leaves every field at its default: null command id, text and image, no colour, and
		/// isDelete false.
		/// </summary>
		public ContextAction()
		{
		}
    }
}
