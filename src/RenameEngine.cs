/*
 * Renames a list of paths with one Criterias, numbering them from StartFrom upward in list order;
 * the output keeps the input's count and order.
 */
using System.Collections.Generic;

namespace RenameDLL
{
    public class RenameEngine
    {
        public static List<string> Renamed(List<string> originalFilenames, Criterias criterias)
        {
            int startFrom = criterias.ParameterCriteria.StartFrom;
            List<string> newFilenames = new List<string>();

            foreach (string filename in originalFilenames)
            {
                newFilenames.Add(criterias.Process(filename, startFrom));
                startFrom++;
            }

            return newFilenames;
        }
    }
}
