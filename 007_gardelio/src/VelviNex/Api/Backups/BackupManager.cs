using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using gardelio.App;
using gardelio.Matching.Project;
using VelviNex.Project.Helpers;

namespace VelviNex.Api.Backups
{
    /// <summary>
    /// Automatic backups of the open project: each is a copy of the project file taken at a step
    /// of the work, kept in the backup folder with an index (backups.xml). While a project is open
    /// a marker file (open-project.txt) names it; a marker left from an earlier run means that run
    /// ended without closing the project.
    /// </summary>
    public class BackupManager
    {
        private static readonly XmlSerializer IndexSerializer = new XmlSerializer(typeof(List<BackupItem>));
        private static BackupManager _current;

        private readonly List<BackupItem> _items;
        private string _notClosedProjectFile;

        private BackupManager()
        {
            Directory.CreateDirectory(Paths.Backup);
            _items = File.Exists(IndexFile) ? ReadIndex() : new List<BackupItem>();
            if (File.Exists(MarkerFile))
                _notClosedProjectFile = File.ReadAllText(MarkerFile).Trim();
        }

        public static BackupManager Current => _current ?? (_current = new BackupManager());

        private static string IndexFile => Path.Combine(Paths.Backup, "backups.xml");

        private static string MarkerFile => Path.Combine(Paths.Backup, "open-project.txt");

        public IEnumerable<BackupItem> BackupItems => _items;

        /// <summary>The backup of the open project, or null while none is open.</summary>
        public BackupItem CurrentItem { get; private set; }

        /// <summary>Starts the backups of a project that was just opened or created.</summary>
        public void AssignProject(ProjectInfo projectInfo)
        {
            CurrentItem = new BackupItem
            {
                Id = Guid.NewGuid(),
                FileName = projectInfo.FullProjectFileName,
                Name = projectInfo.ProjectName,
                RecoverType = RecoverReason.None,
                TimeStamp = DateTime.Now
            };
            File.WriteAllText(MarkerFile, projectInfo.FullProjectFileName ?? string.Empty);
        }

        /// <summary>The project was closed properly: its marker is removed.</summary>
        public void UnassignProject()
        {
            CurrentItem = null;
            if (File.Exists(MarkerFile))
                File.Delete(MarkerFile);
        }

        /// <summary>Takes a backup of the project file's current content, marked unsaved, at the given step.</summary>
        public void SaveBackup(ProjectInfo projectInfo, string stage)
        {
            if (CurrentItem == null)
                AssignProject(projectInfo);
            ProjectSpecHelper.Write(projectInfo.ToSpec(), BackupFile(CurrentItem));
            CurrentItem.FileName = projectInfo.FullProjectFileName;
            CurrentItem.Name = projectInfo.ProjectName;
            CurrentItem.StageName = stage;
            CurrentItem.TimeStamp = DateTime.Now;
            CurrentItem.RecoverType = RecoverReason.Unsaved;
            if (!_items.Contains(CurrentItem))
                _items.Add(CurrentItem);
            WriteIndex();
        }

        /// <summary>The project was saved, so its backup no longer holds unsaved work.</summary>
        public void UpdateBackupAsSaved(ProjectInfo projectInfo)
        {
            Mark(RecoverReason.None);
        }

        /// <summary>The program failed with the project open.</summary>
        public void UpdateBackupAsFatal(ProjectInfo projectInfo)
        {
            Mark(RecoverReason.Fatal);
        }

        /// <summary>
        /// Whether a project has a backup worth offering, and which (the newest one holding
        /// unsaved work); ApplicationWasNotClosedCorrectly when the earlier run ended with this
        /// project open.
        /// </summary>
        public RecoverReason NeedToRestoreBackup(string fullProjectFileName, out BackupItem backupItem)
        {
            backupItem = _items.Where(i => i.RecoverType != RecoverReason.None &&
                                           string.Equals(i.FileName, fullProjectFileName, StringComparison.OrdinalIgnoreCase) &&
                                           File.Exists(BackupFile(i)))
                .OrderByDescending(i => i.TimeStamp)
                .FirstOrDefault();
            if (backupItem == null)
                return RecoverReason.None;
            return string.Equals(_notClosedProjectFile, fullProjectFileName, StringComparison.OrdinalIgnoreCase)
                ? RecoverReason.ApplicationWasNotClosedCorrectly
                : backupItem.RecoverType;
        }

        public void RemoveBackup(BackupItem backupItem)
        {
            _items.Remove(backupItem);
            if (File.Exists(BackupFile(backupItem)))
                File.Delete(BackupFile(backupItem));
            WriteIndex();
        }

        private void Mark(RecoverReason reason)
        {
            if (CurrentItem == null || !_items.Contains(CurrentItem))
                return;
            CurrentItem.RecoverType = reason;
            WriteIndex();
        }

        private static string BackupFile(BackupItem item) => Path.Combine(Paths.Backup, item.Id + ".dmeproj");

        private static List<BackupItem> ReadIndex()
        {
            using (var stream = File.OpenRead(IndexFile))
                return (List<BackupItem>)IndexSerializer.Deserialize(stream);
        }

        private void WriteIndex()
        {
            using (var stream = File.Create(IndexFile))
                IndexSerializer.Serialize(stream, _items);
        }
    }
}
