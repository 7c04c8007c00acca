/*
 * Hands out names that are not yet in a set of used names, and adds each returned name to that set
 * so later calls skip it. A taken name gets the lowest free numeric suffix after a space: with
 * "Item" and "Item 1" taken, "Item" yields "Item 2".
 */
using System;
using System.Collections.Generic;

namespace PatternBuilder.Core.Helpers
{
    public class AutoCreateNameHelper
    {
        /// <summary>
        /// The HashSet constructor keeps the caller's set itself, so names handed out here also
        /// appear in that set and outside changes are seen here. The list and array constructors
        /// copy the names into a new set instead.
        /// </summary>
        private HashSet<string> names;

        private string defaultName;

        public AutoCreateNameHelper(HashSet<string> namesHashSet, string defaultName = "")
        {
            names = namesHashSet;
            this.defaultName = defaultName;
        }

        public AutoCreateNameHelper(List<string> namesList, string defaultName = "")
        {
            names = new HashSet<string>();
            foreach (string name in namesList)
            {
                if (!names.Contains(name))
                {
                    names.Add(name);
                }
            }

            this.defaultName = defaultName;
        }

        public AutoCreateNameHelper(string[] namesArray, string defaultName = "")
        {
            names = new HashSet<string>();
            for (var i = 0; i < namesArray.Length; i++)
            {
                if (!names.Contains(namesArray[i]))
                {
                    names.Add(namesArray[i]);
                }
            }

            this.defaultName = defaultName;
        }

        private void AddName(string name)
        {
            if (!ContainsName(name))
            {
                names.Add(name);
            }
        }

        private void RemoveName(string name)
        {
            if (ContainsName(name))
            {
                names.Remove(name);
            }
        }

        public string GetNextDefaultName()
        {
            if (string.IsNullOrEmpty(defaultName))
            {
                // An empty default name is replaced by "New entire" and kept in the field for
                // later calls.
                defaultName = "New entire";
            }

            string result = defaultName;

            if (!ContainsName(result))
            {
                AddName(result);
                return result;
            }

            // Suffixes are tried from 1 upward. If every suffix below short.MaxValue is taken, the
            // method returns an empty string and adds nothing.
            for (var i = 1; i < short.MaxValue; i++)
            {
                result = defaultName + " " + i;

                if (!ContainsName(result))
                {
                    AddName(result);
                    return result;
                }
            }


            return string.Empty;
        }

        public string GetNextName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                // Unlike GetNextDefaultName, this fallback is not stored for later calls.
                name = "New entire";
            }

            string result = name;

            if (!ContainsName(result))
            {
                AddName(result);
                return result;
            }

            // The same search as GetNextDefaultName, but bounded by int.MaxValue.
            for (var i = 1; i < int.MaxValue; i++)
            {
                result = name + " " + i;

                if (!ContainsName(result))
                {
                    AddName(result);
                    return result;
                }
            }

            return string.Empty;
        }

        public bool ContainsName(string name)
        {
            return names.Contains(name);
        }
    }
}
