namespace System
{
    public class BrushInfo
    {
        /// <summary>
        /// The field starts empty, but the constructor always overwrites it, and a null argument is
        /// stored as is.
        /// </summary>
        private string _colorName = string.Empty; // default

        public BrushInfo(string colorName)
        {
            _colorName = colorName;
        }

        /// <summary>
        /// Gets or sets the color to use to paint
        /// </summary>
        public string ColorName
        {
            get
            {
                return _colorName;
            }
            set
            {
                _colorName = value;
            }
        }
    }
}
