using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using gardelio.App;
using gardelio.IO;
using gardelio.XtraGridHelper;
using log4net;
using VelviNex.Project.Helpers;

namespace gardelio.Matching.Project
{
    /// <summary>
    /// The saved projects of the projects folder, newest first: name, description, when the file
    /// was last written and when it was created, and whether the description could be read (a
    /// project whose file cannot be read is listed without it).
    /// </summary>
    public class ProjectList : IContainer2CoordsMapper
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(ProjectList));
        private static readonly string[] ColumnNames = { "Project", "Description", "LastModified", "Created", "DescriptionLoaded" };
        private readonly List<object[]> _projects = new List<object[]>();

        /// <summary>The name of a project of the list.</summary>
        public string this[int index] => (string)_projects[index][0];

        public int RecordCount => _projects.Count;

        public int ColumnCount => ColumnNames.Length;

        public string GetColumnName(int colIndex) => ColumnNames[colIndex];

        public object GetData(int rowIndex, int colIndex) => _projects[rowIndex][colIndex];

        public void SetData(object obj, int rowIndex, int colIndex) => _projects[rowIndex][colIndex] = obj;

        /// <summary>Reads the list again from the projects folder.</summary>
        public void Load()
        {
            _projects.Clear();
            if (!IOHelper.FolderAccessible(Paths.Projects))
                return;
            foreach (var file in Directory.GetFiles(Paths.Projects, "*" + ProjectInfo.ProjectFileExtension).Select(f => new FileInfo(f)).OrderByDescending(f => f.LastWriteTime))
            {
                string description = null;
                var descriptionLoaded = false;
                try
                {
                    description = ProjectSpecHelper.Read(file.FullName).Description;
                    descriptionLoaded = true;
                }
                catch (Exception e)
                {
                    Log.Warn("The project file '" + file.FullName + "' cannot be read: " + e.Message);
                }
                _projects.Add(new object[] { Path.GetFileNameWithoutExtension(file.Name), description, file.LastWriteTime, file.CreationTime, descriptionLoaded });
            }
        }
    }
}
