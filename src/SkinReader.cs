/*
 * Loads a skin description from an XML file into public fields: a background image path,
 * background, button and text colors, and a font. The constructor visits each start element once.
 * For a recognized name, matched case-insensitively, it steps to the next node and keeps that
 * node's trimmed value. Colors stay raw strings. Any read error silently ends parsing and keeps
 * the fields already set.
 */
using System;
using System.Xml;
using System.IO;
using System.Drawing;

namespace FFEMME
{
    public class SkinReader
    {
        public string backImage = "";
        public string backColor = "";

        public string buttonsColor = "";
        public string textColor = "";

        public Font Font;

        /// <summary>
        /// Relative background-image paths are resolved against this directory. If GetDirectoryName
        /// throws, it stays null, and combining with it then throws and ends parsing.
        /// </summary>
        public string skinDir;
        
        public SkinReader(string filePath)
        {
            try
            {
                skinDir = Path.GetDirectoryName(filePath);
            }
            catch { }

            try
            {
                using (XmlReader r = XmlReader.Create(filePath))
                {
                    while (r.Read())
                    {
                        if (r.IsStartElement())
                        {
                            switch (r.Name.ToLower())
                            {
                                case "background-image":
                                    // Read moves to the node right after the start tag, normally
                                    // its text. For an empty element, the value comes from
                                    // whatever node follows.
                                    if (r.Read())
                                    {
                                        backImage = r.Value.Trim();

                                        if (!Path.IsPathRooted(backImage))
                                        {
                                            // For example, "bg.png" in a skin stored in
                                            // C:\skins\blue becomes C:\skins\blue\bg.png.
                                            backImage = Path.Combine(skinDir, backImage);
                                        }
                                    }
                                    break;

                                case "background-color":
                                    if (r.Read())
                                    {
                                        backColor = r.Value.Trim();
                                    }
                                    break;

                                case "buttons-color":
                                    if (r.Read())
                                    {
                                        buttonsColor = r.Value.Trim();
                                    }
                                    break;

                                case "text-color":
                                    if (r.Read())
                                    {
                                        textColor = r.Value.Trim();
                                    }
                                    break;

                                case "font":
                                    if (r.Read())
                                    {
                                        try
                                        {
                                            // Parses strings such as "Arial, 12pt". On failure
                                            // Font keeps its previous value and parsing continues.
                                            FontConverter fc = new FontConverter();
                                            Font = fc.ConvertFromString(r.Value.Trim()) as Font;
                                        }
                                        catch { }
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
