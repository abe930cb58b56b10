namespace jalrofen.drawing
{
    // How drawChars sets text about its point: centred across it, standing as the alignment gives.
    internal readonly struct AlignmentInfo
    {
        public readonly KnuthAlignment vertical;

        public AlignmentInfo(KnuthAlignment vertical) { this.vertical = vertical; }

        public HorizontalAlignment horizontalAlignment => HorizontalAlignment.Center;
        public VerticalAlignment verticalAlignment => VerticalAlignment.Above;
    }
}
