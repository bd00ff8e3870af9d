/*
 * Loads key=value settings from a file once, when constructed, into a dictionary that Read then
 * serves. The constructor reads Configs.habdata from the working directory. It skips lines that
 * start with '#' or have no '=', lowercases each key and keeps the last value seen for a repeated
 * key. Read does an exact lookup and logs and returns null for an absent key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Project_habSock3t.Components
{
    public class Configuration
    {
        Dictionary<string, string> ConfigData = new Dictionary<string, string>();
        string FilePath = "";
        string[] Lines = new string[0];

        public Configuration()
        {
            FilePath = "Configs.habdata";
            // File.ReadAllLines throws if the file is absent, so construction fails without it.
            Lines = File.ReadAllLines(FilePath);
            string[] Data;
            string Key;
            string Val;
            int I;

            foreach (string Line in Lines)
            {
                if (!Line.StartsWith("#"))
                {
                    if (Line.Contains("="))
                    {
                        // Splitting on every '=' and rejoining from index 1 keeps '=' inside
                        // values: "pass=a=b" gives key "pass" and value "a=b". Nothing is trimmed,
                        // so "host = x" stores key "host " with value " x".
                        Data = Line.Split('=');
                        Key = Data[0].ToLower();
                        Val = "";

                        for (I = 1; I < Data.Length; I++)
                        {
                            if (I > 1)
                            {
                                Val += '=';
                            }
                            Val += Data[I];
                        }

                        if (!ConfigData.ContainsKey(Key))
                        {
                            ConfigData.Add(Key, Val);
                        }
                        else
                        {
                            ConfigData[Key] = Val;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keys were lowercased on load and this lookup is case-sensitive, so _Data must be
        /// lowercase to match.
        /// </summary>
        public string Read(string _Data)
        {
            try
            {
                if (ConfigData.ContainsKey(_Data))
                {
                    return ConfigData[_Data];
                }
                else
                {
                    Core.IOStreamer.AppendError("Unable to read '" + _Data + "' from configuration file.");
                    return null;
                }
            }
            catch
            {
                Core.IOStreamer.AppendError("Unable to read '" + _Data + "' from configuration file.");
                return null;
            }
        }
    }
}
