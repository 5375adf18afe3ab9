/*
 * Renames, copies or moves a batch of files from the command line. Files and folders from the
 * fourth argument on go into one dictionary keyed by path. One Criterias setup turns each name
 * into PREFIX, the old name, "_", a three-digit number from 1 and the old extension. Each file's
 * operation is then carried out in turn and logged. The logged operations are kept so that the
 * undo pass can replay them in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenameDLL;
using RenameDLL.Objects;

namespace Example
{
    /// <summary>
    /// Collects every PATH, gives each file a numbered name that starts with PREFIX, renames, copies
    /// or moves it into TARGET, then offers to undo it all.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // The three fixed arguments plus at least one PATH make four.
            if (args.Length < 4)
            {
                Console.WriteLine("Usage: rename|copy|move PREFIX TARGET PATH...");
                return;
            }

            // With ignoreCase set to true, "rename", "copy" and "move" all match their enum
            // members; any other word makes Enum.Parse throw.
            OperationObject.Operation type = (OperationObject.Operation)Enum.Parse(typeof(OperationObject.Operation), args[0], true);
            Dictionary<string, FileMapper> files = new Dictionary<string, FileMapper>();
            foreach (string path in args.Skip(3))
            {
                if (Common.IsFolder(path))
                {
                    // Passing true reads every subfolder as well as the top level.
                    Common.AddFolders(ref files, path, true);
                }
                else
                {
                    // AddFiles takes an array, so a single path is wrapped; a path already in the
                    // dictionary makes it throw ArgumentException.
                    Common.AddFiles(ref files, new[] { path });
                }
            }

            // With PREFIX "IMG", the first file "a.jpg" becomes "IMGa_001.jpg".
            Criterias criterias = new Criterias();
            criterias.PrefixCriteria.Include = true;
            criterias.PrefixCriteria.Text = args[1];
            criterias.SeperatorCriteria.Include = true;
            criterias.SeperatorCriteria.Text = "_";
            criterias.ParameterCriteria.Include = true;
            criterias.ParameterCriteria.Padding = "000";
            criterias.ParameterCriteria.StartFrom = 1;

            List<FileMapper> fileMappers = files.Values.ToList();
            // The returned list runs parallel to fileMappers, so index i pairs each file with its
            // new name.
            List<string> newFilenames = RenameEngine.Renamed(fileMappers.Select(f => f.Filename).ToList(), criterias);

            List<OperationObject> operations = new List<OperationObject>();
            for (int i = 0; i < fileMappers.Count; i++)
            {
                fileMappers[i].NewFilename = newFilenames[i];
                // FileDestination is NewDirectory followed by NewFilename.
                fileMappers[i].NewDirectory = args[2];
                OperationObject operation = new OperationObject(type, fileMappers[i].FileLocation, fileMappers[i].FileDestination);
                // The returned bool is not used; the outcome is read back from the operation's
                // status strings and InternalMessage.
                Common.MoveCopyRenameFile(operation);
                Console.WriteLine(operation.OperationTypeString + " " + operation.FileLocation + " -> " + operation.FileDestination
                    + ": " + operation.OperationStatusTypeString + Message(operation));
                operations.Add(operation);
            }

            Console.Write("Undo? (y/n) ");
            // Only an exact lowercase "y" undoes; any other answer, or no input at all, leaves the
            // files as they are.
            if (Console.ReadLine() == "y")
            {
                foreach (OperationObject operation in operations)
                {
                    Common.UndoFile(operation);
                    Console.WriteLine(operation.UndoStatusTypeString + Message(operation));
                }
            }
        }

        private static string Message(OperationObject operation)
        {
            return operation.InternalMessage == null ? "" : " (" + operation.InternalMessage + ")";
        }
    }
}
