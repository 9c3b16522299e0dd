/*
 * Loads key/value resources for one file prefix and culture from files under a directory, and
 * answers lookups from a single table. Load tries the full culture name, then its neutral language
 * part. If neither yields an entry, it loads the prefix's invariant files and points lookups at
 * them. CSV files are read only when DT is string, while .resources files are read for any DT.
 * Load must run before Contains or Get, which read the table that Load assigns.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;
using DALDAREL.Core.Base.Csv;
using DALDAREL.Core.Base.Utilities;

namespace DALDAREL.Core.Base.Services.Resources
{
    public class ResourceContainer<DT>
    {
        #region Private members

        private const string RESOURCES_EXTENSION = ".resources";
        private const string CSV_EXTENSION = ".csv";

        /// <summary>
        /// Table read by Contains and Get; after Load it is either a culture-specific table or the
        /// same instance as _invariantResources.
        /// </summary>
        private Dictionary<string, DT> _resources;
        private Dictionary<string, DT> _invariantResources;
        private readonly string _resourcePath;

        #endregion Private members

        #region Constructor

        /// <summary>
        /// Throws ContainerMissingParameter for a null culture or an empty prefix; a null or empty
        /// path is accepted and becomes an empty ResourcePath.
        /// </summary>
        public ResourceContainer(CultureInfo culture, string filePrefix, string resourcePath)
        {
            if (culture == null || string.IsNullOrEmpty(filePrefix))
                throw new ResourceException(ResourceException.ExceptionType.ContainerMissingParameter);

            Culture = culture;
            FilePrefix = filePrefix;
            _resourcePath = resourcePath;
        }

        #endregion Constructor

        #region Public members Properties

        public string FilePrefix { get; }

        public string ResourcePath
        {
            get
            {
                if (string.IsNullOrEmpty(_resourcePath))
                    return string.Empty;
                return _resourcePath;
            }
        }

        public CultureInfo Culture { get; }

        #endregion Public members Properties

        public void Load()
        {
            _invariantResources = new Dictionary<string, DT>();
            // For the invariant culture both fields share one dictionary, so invariant entries are
            // also the lookup table.
            _resources = Culture.LCID == CultureInfo.InvariantCulture.LCID ? _invariantResources : new Dictionary<string, DT>();

            // A missing directory, including the empty ResourcePath, leaves both tables empty, so
            // every lookup misses.
            if (!Directory.Exists(ResourcePath))
                return;

            var result = false;

            if (Culture.LCID != CultureInfo.InvariantCulture.LCID)
            {
                var culture = Culture.Name;

                result = LoadLanguageResources(culture);

                // Example: for de-CH with no de-CH entries this falls back to the files for de; a
                // name without a hyphen gets no second try.
                if (!result && culture.IndexOf('-') > 0)
                {
                    result = LoadLanguageResources(culture.Split('-')[0]);
                }
            }

            // Without culture entries the lookups read the invariant files.
            if (!result)
            {
                LoadLanguageResources("");
                // The culture table is always empty at this point, because any added entry sets
                // result, so switching to the invariant table loses nothing.
                _resources = _invariantResources;
            }
        }

        public bool Contains(string resourceId)
        {
            return _resources.ContainsKey(resourceId);
        }

        public DT Get(string resourceId)
        {
            // An absent key throws ResourceKeyNotFound instead of returning a default; callers in
            // StringResourceServiceImp check Contains first.
            if (!Contains(resourceId))
                throw new ResourceException(ResourceException.ExceptionType.ResourceKeyNotFound);

            return _resources[resourceId];
        }

        /// <summary>
        /// Fills the invariant table when culture is empty and the culture table otherwise, and
        /// returns true only if at least one entry was added.
        /// </summary>
        private bool LoadLanguageResources(string culture)
        {
            var result = false;
            var resources = _invariantResources;
            var cultureSearchString = "";

            if (!string.IsNullOrEmpty(culture))
            {
                // File names are the prefix, an optional dot with the culture, then the extension;
                // prefix StringResources and culture de give StringResources.de.csv and
                // StringResources.de.resources.
                cultureSearchString = '.' + culture;
                resources = _resources;
            }

            if (typeof(DT) == typeof(string))
            {
                var resourceName = FilePrefix + cultureSearchString + CSV_EXTENSION;
                List<string> files = SearchUtility.SearchDirectory(ResourcePath, resourceName, true, true);
                // Every matching file is read, and later files or rows overwrite earlier values
                // for the same key.
                foreach (var file in files)
                {
                    var values = new List<string>();

                    using (var csvFile = new CsvFileReader(file, EmptyLineBehaviorEnum.NoColumns))
                    {
                        // Column 0 is the key and column 1 the value; extra columns are ignored
                        // and rows with fewer than two columns are skipped.
                        csvFile.Delimiter = ';';
                        while (csvFile.ReadRow(values))
                        {
                            if (values.Count >= 2)
                            {
                                result = true;
                                // Boxing to object lets the string be cast to the generic DT,
                                // which this branch has checked to be string.
                                object v = values[1];
                                resources[values[0]] = (DT) v;
                            }
                        }
                    }
                }
            }

            // .resources files are read after the CSV files, so their value wins for a key present
            // in both.
            var resourceName2 = FilePrefix + cultureSearchString + RESOURCES_EXTENSION;
            var files2 = SearchUtility.SearchDirectory(ResourcePath, resourceName2, true, true);
            foreach (var file in files2)
            {
                using (var reader = new ResourceReader(file))
                {
                    foreach (DictionaryEntry resource in reader)
                    {
                        // Entries with a non-string key, or with a value that is not a DT
                        // (including null), are skipped.
                        if (resource.Key is string key && resource.Value is DT value)
                        {
#pragma warning disable S2259 // Null pointers should not be dereferenced
                            if (!string.IsNullOrEmpty(key))
                            {
                                result = true;
                                resources[key] = value;
                            }
#pragma warning restore S2259 // Null pointers should not be dereferenced
                        }
                    }
                }
            }

            return result;
        }
    }
}
