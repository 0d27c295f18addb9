// RalneVo.WorkBench.v2: a piece's outline as the labels of a nested sheet show it. A program file
// (the piece program of the program compiler: NAME=, L=, H= lines) gives one rectangular profile.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace RalneVo.WorkBench.v2
{
    public class ProfileToShow
    {
        public string name = "";
        /// <summary>The sheet the piece is nested on ("n_PROGRAM").</summary>
        public string sheetName = "";
        public double length;
        public double height;

        public static List<ProfileToShow> GetProfilesFromProgram(string fileName)
        {
            List<ProfileToShow> profiles = new List<ProfileToShow>();
            if (!File.Exists(fileName))
                return profiles;
            ProfileToShow profile = new ProfileToShow { name = Path.GetFileNameWithoutExtension(fileName) };
            foreach (string raw in File.ReadAllLines(fileName))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if (eq <= 0)
                    continue;
                string key = line.Substring(0, eq).Trim().ToUpperInvariant();
                string value = line.Substring(eq + 1).Trim();
                double number;
                if (key == "NAME" && value.Length > 0)
                    profile.name = value;
                else if (key == "L" && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    profile.length = number;
                else if (key == "H" && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    profile.height = number;
            }
            profiles.Add(profile);
            return profiles;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
