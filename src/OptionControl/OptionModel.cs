/*
 * Loads key=value lines from an Option.ini file into string properties and writes edited values
 * back. GetOptionData reads the file into Text and copies seven recognised keys into properties.
 * UpdateFieldValue derives the viewport values from Resolution, strips "Hz" from RefreshRate, and
 * substitutes each recognised key's value into Text. It then overwrites system/Option.ini under
 * the application base directory. Unrecognised lines pass through unchanged, so GetOptionData must
 * run first; otherwise Text is empty and an empty file is written.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;

namespace UpdaterWPF.Options
{
    public class OptionModel
    {
        public string Text
        {
            get;
            set;
        }

        public string Resolution
        {
            get;
            set;
        }
        public string GamePlayViewportX
        {
            get;
            set;
        }
        public string GamePlayViewportY
        {
            get;
            set;
        }
        public string StartupFullScreen
        {
            get;
            set;
        }
        public string IsKeepMinFrameRate
        {
            get;
            set;
        }
        public string RefreshRate
        {
            get;
            set;
        }
        public string PartyLooting
        {
            get;
            set;
        }
        public string AntiAliasing
        {
            get;
            set;
        }

        /// <summary>
        /// Properties start empty rather than null, so the Replace on RefreshRate and the regex on
        /// Resolution don't throw before any file is loaded.
        /// </summary>
        public OptionModel()
        {
            this.Text=string.Empty;
            Resolution = string.Empty;
            GamePlayViewportX = string.Empty;
            GamePlayViewportY = string.Empty;
            StartupFullScreen = string.Empty;
            IsKeepMinFrameRate = string.Empty;
            RefreshRate = string.Empty;
            PartyLooting = string.Empty;
            AntiAliasing = string.Empty;
        }
        public void UpdateFieldValue()
        {
            GetViewPorts();
            // For example, "60Hz" becomes "60".
            RefreshRate=RefreshRate.Replace("Hz", "");
            // The '.' never matches '\n', so each match stays within one line; the greedy first
            // group runs up to the last '=' on that line.
            foreach (Match match in Regex.Matches(this.Text, "(.*)(=)(.*)"))
            {
                var key=match.Groups[1].Value;
                var value = GetFieldValue(key);
                if(value!=null)
                {
                    // A line is rewritten only when it ends with "\r\n", so a final line without a
                    // line ending keeps its old value. For example, "RefreshRate=144\r\n" with
                    // RefreshRate "60" becomes "RefreshRate=60\r\n".
                    var pattern = "(" + key + ")(=)(.*)\r\n";
                   Text= Regex.Replace(Text, pattern, "$1=" + value+"\r\n");
                }
            }
            // Passing false truncates any existing file. Encoding.UTF8 writes a byte order mark.
            using (var writer = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "system", "Option.ini"), false, Encoding.UTF8))
            {
                writer.Write(Text);
            }
        }
        /// <summary>
        /// Returning null for any other key tells UpdateFieldValue to leave that line as it is.
        /// </summary>
        private string GetFieldValue(string fieldName)
        {

            if (fieldName=="GamePlayViewportX")
            {
                return this.GamePlayViewportX;
            }
            else if (fieldName == "GamePlayViewportY")
            {
                return this.GamePlayViewportY;
            }

            else if (fieldName == "PartyLooting")
            {
                return this.PartyLooting;
            }
            else if (fieldName == "AntiAliasing")
            {
                return this.AntiAliasing;
            }
            else if (fieldName == "IsKeepMinFrameRate")
            {
                return this.IsKeepMinFrameRate;
            }
            else if (fieldName == "StartupFullScreen")
            {
                return this.StartupFullScreen;
            }
            else if (fieldName == "RefreshRate")
            {
                return this.RefreshRate;
            }
            
            return null;
        }
        public void GetOptionData(string path)
        {
            using (StreamReader reader = new StreamReader(Path.Combine(path, "Option.ini"), Encoding.UTF8))
            {
                this.Text = reader.ReadToEnd();
            }
            // The required trailing '\r' keeps it out of the value, so only CRLF-terminated lines
            // are read.
            foreach (Match match in Regex.Matches(this.Text, "(.*)(=)(.*)\r"))
            {
                var key = match.Groups[1].Value;
                var value = match.Groups[3].Value;
                SetDataFieldValue(key, value);
            }
        }
        public void GetViewPorts()
        {
            // A trailing space is needed after the height; "1920*1080 " gives X "1920" and Y
            // "1080". With no match, both viewport values keep their loaded values.
            foreach (Match match in  Regex.Matches(this.Resolution, @"(.*)(\*)(.*)( )"))
            {
                GamePlayViewportX = match.Groups[1].Value;
                GamePlayViewportY = match.Groups[3].Value;
            }
        }
        /// <summary>
        /// Keys not listed are ignored and their properties stay unchanged.
        /// </summary>
        private void SetDataFieldValue(string fieldName,string fieldValue)
        {
            switch (fieldName)
            {
                case "GamePlayViewportX":
                    GamePlayViewportX = fieldValue;
                    break;
                case "GamePlayViewportY":
                    GamePlayViewportY = fieldValue;
                    break;
                case "PartyLooting":
                    PartyLooting = fieldValue;
                    break;
                case "AntiAliasing":
                    AntiAliasing = fieldValue;
                    break;
                case "StartupFullScreen":
                    StartupFullScreen = fieldValue;
                    break;
                case "IsKeepMinFrameRate":
                    IsKeepMinFrameRate = fieldValue;
                    break;
                case "RefreshRate":
                    RefreshRate = fieldValue;
                    break;
              
            }
        }
    }
}
