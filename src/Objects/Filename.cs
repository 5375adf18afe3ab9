namespace RenameDLL.Objects
{
    /// <summary>
    /// Name part: the original name without its extension, or Text when set to SPECIFIED_FILENAME.
    /// </summary>
    public class Filename : PropertyBase
    {
        public enum FilenameProperties{ORIGINAL_FILENAME, SPECIFIED_FILENAME};

        protected FilenameProperties _filenameProperties;

        public Filename()
        {
            _filenameProperties = FilenameProperties.ORIGINAL_FILENAME;
        }

        public FilenameProperties FilenameSettings
        {
            get { return _filenameProperties; }
            set { _filenameProperties = value; }
        }
    }
}
