/*
 * Describes one file by name, folder and size in kilobytes, with an optional new name and new
 * folder for a planned operation. FileLocation and FileDestination join folder and name with a
 * backslash. These serve as full paths and as the dictionary key in Common.AddFiles.
 */
using System;

namespace RenameDLL.Objects
{
    public class FileMapper
    {
        protected string _filename;
        protected string _newFilename;
        protected string _directory;
        protected int _sizeInKB;
        protected string _newDirectory;

        public FileMapper() { }

        /// <summary>
        /// Splits at the last backslash or slash. A path with neither throws, since the folder would
        /// be Substring(0, -1).
        /// </summary>
        public FileMapper(string path, int sizeInKB)
        {
            int indexFilename = path.LastIndexOfAny(new[] { '\\', '/' });
            // For C:\dir\a.txt the index is 6, giving a.txt and C:\dir, so the stored folder has
            // no trailing separator.
            string filename = path.Substring(indexFilename + 1);
            string directory = path.Substring(0, indexFilename);

            _filename = filename;
            _directory = directory;
            _sizeInKB = sizeInKB;
        }
        public FileMapper(string filename, string directory, int sizeInKB)
        {
            _filename = filename;
            _directory = directory;
            _sizeInKB = sizeInKB;
        }

        public FileMapper(string filename, string newFilename, string directory, string newDirectory ,int sizeInKB)
        {
            _filename = filename;
            _newFilename = newFilename;
            _directory = directory;
            _newDirectory = newDirectory;
            _sizeInKB = sizeInKB;
        }

        public string Filename
        {
            get
            {
                return _filename;
            }
            set
            {
                _filename = value;
            }
        }

        public string NewFilename
        {
            get
            {
                return _newFilename;
            }
            set
            {
                _newFilename = value;
            }
        }

        public string Directory
        {
            get
            {
                return _directory;
            }
            set
            {
                _directory = value;
            }
        }

        public string NewDirectory
        {
            get
            {
                return _newDirectory;
            }
            set
            {
                _newDirectory = value;
            }
        }

        public int SizeInKB
        {
            get
            {
                return _sizeInKB;
            }
            set
            {
                _sizeInKB = value;
            }
        }

        public string FileLocation
        {
            get
            {
                // The backslash is appended to the field itself, so Directory reads with a
                // trailing backslash after the first call; a null directory makes EndsWith throw.
                if (!_directory.EndsWith(@"\"))
                {
                    _directory += @"\";
                }

                return _directory + _filename;
            }
        }

        public string FileDestination
        {
            get
            {
                // The first two constructors leave NewDirectory null, so it must be set before
                // this is read or EndsWith throws; the added backslash is kept in the field.
                if (!_newDirectory.EndsWith(@"\"))
                {
                    _newDirectory += @"\";
                }

                return _newDirectory + _newFilename;
            }
        }
    }
}
