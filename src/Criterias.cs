/*
 * Holds the six name parts and their switches, and builds a new file name from an original path
 * and a running number. Process appends each included part in a fixed order. The parameter comes
 * first when placed before the prefix, then prefix, filename and separator. The parameter follows
 * here when not placed first, then suffix and extension. Filename and extension come either from
 * the original path through Common or from the text the caller set.
 */
using System;
using RenameDLL.Objects;

namespace RenameDLL
{
    public class Criterias
    {
        protected Prefix _prefix = new Prefix();
        protected Filename _filename = new Filename();
        protected Seperator _seperator = new Seperator();
        protected Parameter _parameter = new Parameter();
        protected Suffix _suffix = new Suffix();
        protected Extension _extension = new Extension();

        /// <summary>
        /// Filename and extension start included, so an untouched Criterias reproduces the original
        /// name without its folder.
        /// </summary>
        public Criterias()
        {
            _filename.Include = true;
            _extension.Include = true;
        }

        public Prefix PrefixCriteria
        {
            get { return _prefix; }
        }

        public Filename FilenameCriteria
        {
            get { return _filename; }
        }

        public Seperator SeperatorCriteria
        {
            get { return _seperator; }
        }

        public Parameter ParameterCriteria
        {
            get { return _parameter; }
        }

        public Suffix SuffixCriteria
        {
            get { return _suffix; }
        }

        public Extension ExtensionCriteria
        {
            get { return _extension; }
        }

        /// <summary>
        /// Left-pads the number with the leading characters of Padding up to Padding's length. With
        /// Padding 000, 7 becomes 007 and 1234 stays 1234. The fill is copied from Padding itself,
        /// so with abc, 7 becomes ab7.
        /// </summary>
        public string GetNewParameterString(int param)
        {
            int padLength = _parameter.Padding.Length;
            int paramLength = param.ToString().Length;
            string newParameterString;

            if ((padLength - paramLength) > 0)
            {
                newParameterString = _parameter.Padding.Substring(0, padLength - paramLength) + param.ToString();
            }
            else
            {
                newParameterString = param.ToString();
            }

            return newParameterString;
        }

        /// <summary>
        /// Example: prefix IMG_, original filename, separator -, number after it with Padding 000
        /// and param 7, and the original extension. C:\p\photo.jpg then gives IMG_photo-007.jpg,
        /// and the result carries no directory.
        /// </summary>
        public string Process(string filename, int param)
        {
            string newFilename = "";

            if (_parameter.Include && _parameter.InsertParameterBeforePrefix)
            {
                newFilename += GetNewParameterString(param);
            }

            if (_prefix.Include)
            {
                newFilename += _prefix.Text;
            }

            if (_filename.Include)
            {
                if (_filename.FilenameSettings == Filename.FilenameProperties.ORIGINAL_FILENAME)
                {
                    newFilename += Common.GetFilename(filename);
                }
                else
                {
                    newFilename += FilenameCriteria.Text;
                }
            }

            if (_seperator.Include)
            {
                newFilename += _seperator.Text;
            }

            if (_parameter.Include && !_parameter.InsertParameterBeforePrefix)
            {
                newFilename += GetNewParameterString(param);
            }

            if (_suffix.Include)
            {
                newFilename += _suffix.Text;
            }

            if (_extension.Include)
            {
                if(_extension.ExtensionSettings == Extension.ExtensionProperties.ORIGINAL_EXTENSION)
                {
                    newFilename += Common.GetExtension(filename);
                }
                else
                {
                    string extension = _extension.Text;
                    // A specified extension given without its dot, such as png, gets one added so
                    // the name ends in .png.
                    if(!extension.StartsWith("."))
                    {
                        extension = extension.Insert(0, ".");
                    }

                    newFilename += extension;
                }
            }

            return newFilename;
        }
    }
}
