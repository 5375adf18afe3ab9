/*
 * Records one file operation, its source and destination paths, and the results of performing and
 * undoing it. Common.MoveCopyRenameFile sets OperationStatusType and Common.UndoFile sets
 * UndoStatusType. On failure each writes the exception text to InternalMessage. Both statuses
 * start as not specified, and the three String properties turn the enum values into display text.
 */
namespace RenameDLL.Objects
{
    public class OperationObject
    {

        public enum Operation { MOVE, COPY, RENAME };
        /// <summary>
        /// Each success and failure value pairs with one Operation member; StatusNotSpecified also
        /// covers a failure with an unrecognised operation.
        /// </summary>
        public enum OperationStatus { StatusNotSpecified, MoveSuccess, CopySuccess, RenameSuccess, MoveFailed, CopyFailed, RenameFailed };
        public enum UndoStatus { UndoNotSpecified, UndoRename, UndoMove, UndoCopy, UndoRenameFailed, UndoMoveFailed, UndoCopyFailed };

        protected Operation _operation;
        protected string _fileLocation;
        protected string _fileDestination;
        protected UndoStatus _undoStatus;
        protected OperationStatus _operationStatus;
        protected string _internalMessage;

        /// <summary>
        /// Operation and paths are fixed here and read-only afterwards; only the statuses and
        /// message change later.
        /// </summary>
        public OperationObject(Operation op, string oldLocation, string newLocation)
        {
            _operation = op;
            _fileLocation = oldLocation;
            _fileDestination = newLocation;
            _undoStatus = OperationObject.UndoStatus.UndoNotSpecified;
            _operationStatus = OperationObject.OperationStatus.StatusNotSpecified;
        }

        public string FileLocation
        {
            get
            {
                return _fileLocation;
            }
        }

        public string FileDestination
        {
            get
            {
                return _fileDestination;
            }
        }

        public Operation OperationType
        {
            get
            {
                return _operation;
            }
        }

        public string OperationTypeString
        {
            get
            {
                switch (_operation)
                {
                    case Operation.COPY:
                        return "Copy";
                    case Operation.MOVE:
                        return "Move";
                    case Operation.RENAME:
                        return "Rename";
                    default:
                        // Every declared Operation has a case, so null comes back only for a value
                        // outside the enum.
                        return null;
                }
            }
        }

        /// <summary>
        /// Unlike the other two String properties, an unset or unknown undo status maps to Not
        /// Specified rather than null.
        /// </summary>
        public string UndoStatusTypeString
        {
            get
            {
                switch (_undoStatus)
                {
                    case UndoStatus.UndoRename:
                        return "Undo Rename";
                    case UndoStatus.UndoCopy:
                        return "Undo Copy";
                    case UndoStatus.UndoMove:
                        return "Undo Move";
                    case UndoStatus.UndoRenameFailed:
                        return "Undo Rename Failed";
                    case UndoStatus.UndoCopyFailed:
                        return "Undo Copy Failed";
                    case UndoStatus.UndoMoveFailed:
                        return "Undo Move Failed";
                    default:
                        return "Not Specified";
                }
            }
        }

        public string OperationStatusTypeString
        {
            get
            {
                switch (_operationStatus)
                {
                    // Success values map to the bare operation name, so a successful move reads
                    // Move while a failed one reads Move Failed.
                    case OperationStatus.MoveSuccess:
                        return "Move";
                    case OperationStatus.CopySuccess:
                        return "Copy";
                    case OperationStatus.RenameSuccess:
                        return "Rename";
                    case OperationStatus.MoveFailed:
                        return "Move Failed";
                    case OperationStatus.CopyFailed:
                        return "Copy Failed";
                    case OperationStatus.RenameFailed:
                        return "Rename Failed";
                    default:
                        // StatusNotSpecified lands here, so an operation not yet performed shows
                        // as null.
                        return null;
                }
            }
        }


        public UndoStatus UndoStatusType
        {
            get
            {
                return _undoStatus;
            }
            set
            {
                _undoStatus = value;
            }
        }

        public OperationStatus OperationStatusType
        {
            get
            {
                return _operationStatus;
            }
            set
            {
                _operationStatus = value;
            }
        }

        /// <summary>
        /// Set only on failure, by Common's catch blocks, to the caught exception's Message; a
        /// later success does not clear it.
        /// </summary>
        public string InternalMessage
        {
            get
            {
                return _internalMessage;
            }
            set
            {
                _internalMessage = value;
            }
        }
    }
}
