/*
 * Tracks one step of a scheduled run. Its stage type and display name are fixed when it is
 * created, while its status is set from outside and turned into an icon on demand. The constructor
 * resolves the name through GetStageNameByType and starts every stage as not started. StatusImage
 * asks StageIcons for a bitmap on each read, choosing by the current status.
 */
using System.Drawing;
using DmeSchedulerServer.Enums;
using DmeSchedulerServer.Extensions;

namespace DmeSchedulerServer
{
    /// <summary>
    /// Schedule process stage
    /// </summary>
    public class ProcessStage
    {
        /// <summary>
        /// Stages private variables
        /// </summary>
        private StageType _stage;
        /// <summary>
        /// Display text for the stage; empty when the type has no name.
        /// </summary>
        private string _name;
        private StageStatus _status;

        /// <summary>
        /// Constructor
        /// </summary>
        public ProcessStage(StageType stageType)
        {
            _stage = stageType;
            // Resolved once here, which is enough because the stage type has no setter and never
            // changes after construction.
            _name = _stage.GetStageNameByType();
            _status = StageStatus.NotStarted;            
        }

        /// <summary>
        /// Get process stage
        /// </summary>
        public StageType Stage
        {
            get
            {
                return _stage;
            }
        }

        /// <summary>
        /// Process stage name
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// Get/Set process stage status
        /// </summary>
        public StageStatus Status
        {
            get
            {
                return _status;
            }
            set
            {
                // Any value is accepted, including undefined casts, which StatusImage then maps to
                // null.
                _status = value;
            }
        }

        /// <summary>
        /// Process status represented by an image
        /// </summary>
        public Bitmap StatusImage
        {
            get
            {
                Bitmap _image;

                // Alias statuses land on their main case: Running is InProgress, so it shows the
                // in-progress hourglass.
                switch (_status)
                {
                    case StageStatus.NotStarted:
                        {
                            _image = StageIcons.IconHourglassNotStarted();
                        }
                        break;
                    case StageStatus.InProgress:
                        {
                            _image = StageIcons.IconHourglassInProgress();
                        }
                        break;
                    case StageStatus.Success:
                        {
                            _image = StageIcons.IconTaskCompleted();
                        }
                        break;
                    case StageStatus.Fail:
                        {
                            _image = StageIcons.IconTaskFailed();
                        }
                        break;
                    // The alias Canceled has the same value, so it also reaches this case.
                    case StageStatus.Cancelled:
                        {
                            _image = StageIcons.IconTaskCanceled();
                        }
                        break;
                    // FailedForNext shares Warning's value and shows the warning icon.
                    case StageStatus.Warning:
                        {
                            _image = StageIcons.IconWarning();
                        }
                        break;
                    default:
                        {
                            // Only undefined status values reach here, so callers get null instead
                            // of an icon.
                            _image = null;
                        }
                        break;
                }

                return _image;
            }
        }
    }

}
