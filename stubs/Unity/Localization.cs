// Stand-in for Unity's Localization package: the locales and string tables are the project's plain data files,
// Localization/Locales.txt (a locale name a line) and Localization/NAME.tsv (a key, then a column a locale),
// in the program's folder.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Localization.Tables;

namespace UnityEngine.Localization
{
    public class Locale
    {
        public string LocaleName { get; }

        public Locale(string name) { LocaleName = name; }
    }
}

namespace UnityEngine.Localization.Tables
{
    // Its entries by key, a value for each locale name.
    public class StringTable
    {
        public Dictionary<string, Dictionary<string, string>> entries = new Dictionary<string, Dictionary<string, string>>();

        internal StringTable(string path)
        {
            string[] lines = File.ReadAllLines(path);
            string[] locales = lines[0].Split('\t');
            foreach (string line in lines[1..])
            {
                string[] cells = line.Split('\t');
                var values = new Dictionary<string, string>();
                for (int i = 1; i < cells.Length; i++) values[locales[i]] = cells[i];
                entries[cells[0]] = values;
            }
        }
    }
}

namespace UnityEngine.Localization.Settings
{
    public class LocalesProvider
    {
        public List<Locale> Locales { get; } = new List<Locale>();
    }

    public class LocalizedStringDatabase
    {
        readonly Dictionary<string, StringTable> tables = new Dictionary<string, StringTable>();

        /// <summary>
        /// One table here holds a column for every locale, unlike the package, where each locale
        /// has its own StringTable and GetTable returns the selected locale's.
        /// </summary>
        public StringTable GetTable(string tableReference)
        {
            if (!tables.TryGetValue(tableReference, out StringTable table))
            {
                table = new StringTable(Path.Combine(LocalizationSettings.folder, tableReference + ".tsv"));
                tables[tableReference] = table;
            }
            return table;
        }

        // In the selected locale.
        public string GetLocalizedString(string tableReference, string key) =>
            GetTable(tableReference).entries[key][LocalizationSettings.SelectedLocale.LocaleName];
    }

    public static class LocalizationSettings
    {
        internal static readonly string folder = Path.Combine(AppContext.BaseDirectory, "Localization");
        static LocalesProvider locales;
        static Locale selected;

        public static LocalesProvider AvailableLocales
        {
            get
            {
                if (locales == null)
                {
                    locales = new LocalesProvider();
                    foreach (string name in File.ReadAllLines(Path.Combine(folder, "Locales.txt"))) locales.Locales.Add(new Locale(name));
                }
                return locales;
            }
        }

        // The first locale until set.
        public static Locale SelectedLocale
        {
            get => selected ?? AvailableLocales.Locales[0];
            set => selected = value;
        }

        public static LocalizedStringDatabase StringDatabase { get; } = new LocalizedStringDatabase();
    }
}
