/*
 * Scans folders into a path-keyed map of FileMapper entries, and performs or reverses single file
 * operations described by an OperationObject. AddFolders passes each directory's files to AddFiles
 * and, when recursive, walks subdirectories depth-first into the same dictionary.
 * MoveCopyRenameFile and UndoFile mirror each other. Both return success as a bool and record the
 * outcome on the OperationObject, storing any exception message there instead of letting it
 * escape. Criterias uses GetFilename and GetExtension to rebuild names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RenameDLL.Objects;

namespace RenameDLL
{
    public class Common
    {
        /// <summary>
        /// Masks the Directory bit out of the attributes; File.GetAttributes throws for a path that
        /// does not exist, so this works only on existing entries.
        /// </summary>
        public static bool IsFolder(string path)
        {
            return ((File.GetAttributes(path) & FileAttributes.Directory) == FileAttributes.Directory);
        }

        /// <summary>
        /// Returns the text between the last backslash and the last dot, dropping folder and
        /// extension. For C:\dir\a.b.txt the slash is at 6 and the dot at 10, so Substring(7, 3)
        /// gives a.b. A path with no dot gives a negative length and Substring throws.
        /// </summary>
        public static string GetFilename(string path)
        {
            string filenameWithoutExtension;

            if (path.LastIndexOf('\\') >= 0)
            {
                int positionOfLastSlash = path.LastIndexOf('\\');
                filenameWithoutExtension = path.Substring(positionOfLastSlash + 1, path.LastIndexOf('.') - positionOfLastSlash - 1);
            }
            else
            {
                int positionOfLastDot = path.LastIndexOf('.');
                filenameWithoutExtension = path.Substring(0, positionOfLastDot);
            }

            return filenameWithoutExtension;
        }

        /// <summary>
        /// Keeps the leading dot and only the last segment, so a.tar.gz gives .gz; without a dot
        /// the index is -1 and Substring throws.
        /// </summary>
        public static string GetExtension(string path)
        {
            return path.Substring(path.LastIndexOf('.'));
        }

        /// <summary>
        /// Builds one FileMapper per path and adds it to the caller's dictionary, keyed by its
        /// FileLocation.
        /// </summary>
        public static void AddFiles(ref Dictionary<string, FileMapper> fileMapperList, string[] files)
        {
            FileInfo fileInfo;
            int sizeInKb;
            FileMapper fileMapper;

            foreach (string file in files)
            {
                fileInfo = new FileInfo(file);
                // Integer division rounds down, so a 1500-byte file records 1 KB and anything
                // under 1024 bytes records 0.
                sizeInKb = (int)(fileInfo.Length / 1024);

                fileMapper = new FileMapper(file, sizeInKb);

                // Dictionary.Add throws on a key already present. Adding the same file twice
                // therefore stops the loop partway, and the files added before it stay in the
                // dictionary.
                fileMapperList.Add(fileMapper.FileLocation, fileMapper);
            }
        }

        public static void AddFolders(ref Dictionary<string, FileMapper> fileMapperList, string directory, bool recursive)
        {
            //add current directory's files
            string[] files = Directory.GetFiles(directory);
            AddFiles(ref fileMapperList, files);


            if (recursive)
            {
                //add folder files of subdirectories
                string[] directories = Directory.GetDirectories(directory);
                foreach (string folder in directories)
                {
                    AddFolders(ref fileMapperList, folder, recursive);
                }
            }
        }

        /// <summary>
        /// Reverses a completed operation: a rename or move is moved back from destination to
        /// source, and a copy has its destination deleted. On success it sets the matching Undo
        /// status and returns true. On any exception it sets the matching failed status, stores the
        /// message and returns false.
        /// </summary>
        public static bool UndoFile(OperationObject operation)
        {
            try
            {
                switch (operation.OperationType)
                {
                    case OperationObject.Operation.RENAME:
                        File.Move(operation.FileDestination, operation.FileLocation);
                        operation.UndoStatusType = OperationObject.UndoStatus.UndoRename;
                        return true;
                    case OperationObject.Operation.MOVE:
                        File.Move(operation.FileDestination, operation.FileLocation);
                        operation.UndoStatusType = OperationObject.UndoStatus.UndoMove;
                        return true;
                    case OperationObject.Operation.COPY:
                        // The copy left the source in place, so removing the duplicate is enough
                        // to undo it.
                        File.Delete(operation.FileDestination);
                        operation.UndoStatusType = OperationObject.UndoStatus.UndoCopy;
                        return true;
                }
            }
            catch (Exception ex)
            {
                switch (operation.OperationType)
                {
                    case OperationObject.Operation.RENAME:
                        operation.UndoStatusType = OperationObject.UndoStatus.UndoRenameFailed;
                        operation.InternalMessage = ex.Message;
                        break;
                    case OperationObject.Operation.MOVE:
                        operation.UndoStatusType = OperationObject.UndoStatus.UndoMoveFailed;
                        operation.InternalMessage = ex.Message;
                        break;
                    case OperationObject.Operation.COPY:
                        operation.UndoStatusType = OperationObject.UndoStatus.UndoCopyFailed;
                        operation.InternalMessage = ex.Message;
                        break;
                    default:
                        operation.UndoStatusType = OperationObject.UndoStatus.UndoNotSpecified;
                        operation.InternalMessage = ex.Message;
                        break;
                }
                return false;
            }

            // Reached only when OperationType holds a value outside the three named members, and
            // no status is changed then.
            return false;
        }

        /// <summary>
        /// Performs the operation from FileLocation to FileDestination. It sets the success status
        /// and returns true, or on any exception sets the failed status and message and returns
        /// false.
        /// </summary>
        public static bool MoveCopyRenameFile(OperationObject operation)
        {
            try
            {
                switch (operation.OperationType)
                {
                    case OperationObject.Operation.RENAME:
                        File.Move(operation.FileLocation, operation.FileDestination);
                        operation.OperationStatusType = OperationObject.OperationStatus.RenameSuccess;
                        return true;
                    case OperationObject.Operation.COPY:
                        // The true argument overwrites an existing destination. File.Move throws
                        // when the destination exists, and that ends in the catch as a failed
                        // status.
                        File.Copy(operation.FileLocation, operation.FileDestination, true);
                        operation.OperationStatusType = OperationObject.OperationStatus.CopySuccess;
                        return true;
                    case OperationObject.Operation.MOVE:
                        File.Move(operation.FileLocation, operation.FileDestination);
                        operation.OperationStatusType = OperationObject.OperationStatus.MoveSuccess;
                        return true;
                }
            }
            catch (Exception ex)
            {
                switch (operation.OperationType)
                {
                    case OperationObject.Operation.RENAME:
                        operation.OperationStatusType = OperationObject.OperationStatus.RenameFailed;
                        operation.InternalMessage = ex.Message;
                        break;
                    case OperationObject.Operation.MOVE:
                        operation.OperationStatusType = OperationObject.OperationStatus.MoveFailed;
                        operation.InternalMessage = ex.Message;
                        break;
                    case OperationObject.Operation.COPY:
                        operation.OperationStatusType = OperationObject.OperationStatus.CopyFailed;
                        operation.InternalMessage = ex.Message;
                        break;
                    default:
                        operation.OperationStatusType = OperationObject.OperationStatus.StatusNotSpecified;
                        operation.InternalMessage = ex.Message;
                        break;
                }


                return false;
            }

            return false;
        }
    }
}
