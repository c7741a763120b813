/*
 * Reads a dbc text file in two passes, both inside the constructor. The first pass takes the
 * version string from a VERSION line and creates one SourceNode in ECUS for each name on a line
 * starting with BU. The second pass builds a MessageFrame for each BO_ line, attaches the SG_
 * lines directly under it, and adds the frame to every node whose name equals the frame's source
 * node. Nodes must already exist before frames can be matched to them, which is why the file is
 * read twice.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using TELDAREL.Messaging.CanDatabase;

namespace TELDAREL.Messaging.CanDatabase
{
    public class Parser
    {
        /// <summary>
        /// If the file has more than one BU line, each later one overwrites this.
        /// </summary>
        private string BU_Entries;

        /// <summary>
        /// The text between the first two double quotes of the VERSION line. It is empty when no
        /// such line exists and "Unknown" when the quotes cannot be found.
        /// </summary>
        public string Version
        {
            get
            {
                return _version;
            }
        }

        private List<string> BO_Entries = new List<string>();
        private List<string> SG_Entries = new List<string>();
        private List<string> VAL_Entries = new List<string>();
        private List<string> BA_Entries = new List<string>();
        
        //Used to parse .dbc
        private string _version = string.Empty;
        private List<string> FileContents = new List<string>();

        public List<SourceNode> ECUS = new List<SourceNode>();

        /// <summary>
        /// Opens the file twice as ASCII, so I/O errors propagate from either pass. A malformed BO_
        /// line throws FormatException from MessageFrame, and the parser is left unbuilt.
        /// </summary>
        public Parser(string dbcFile)
        {
            using (System.IO.StreamReader sr = new StreamReader(dbcFile, System.Text.Encoding.ASCII))
            {
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    line = line.TrimStart();
                    if (!string.IsNullOrEmpty(line))
                    {
                        if (line.StartsWith("VERSION"))
                        {
                            try
                            {
                                //Get the substring between two quotes
                                int firstQuote = line.IndexOf("\"");
                                // For VERSION "1.0" the quotes are at 8 and 12, so Substring(9, 3)
                                // gives "1.0". With fewer than two quotes, the length or start is
                                // negative and the catch sets "Unknown".
                                int secondQuote = line.IndexOf("\"", firstQuote + 1);
                                _version = line.Substring(firstQuote + 1, secondQuote - firstQuote - 1);
                            }
                            catch
                            {
                                _version = "Unknown";
                            }
                        }
                        // For "BU_: TCM1 ECM" the first token starts with BU_ and is skipped,
                        // which yields the nodes TCM1 and ECM. Double spaces would produce a node
                        // with an empty name.
                        if (line.StartsWith("BU"))
                        {
                            BU_Entries = line;
                            List<string> names = GetAllNodes(BU_Entries);

                            List<MessageFrame> l = new List<MessageFrame>();
                            foreach (string n in names)
                            {
                                this.ECUS.Add(new SourceNode(n));
                            }
                        }
                    }
                }
                sr.Close();
            }

            //Parse the child entries
            using (System.IO.StreamReader sr = new StreamReader(dbcFile, System.Text.Encoding.ASCII))
            {
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    line = line.TrimStart();
                    int x = 0;

                    //Create message frames
                    while (line.StartsWith("BO_"))
                    {
                        x++;
                        MessageFrame mf = new MessageFrame(line);
                        // ReadLine returns null at end of file, which is read as an empty line.
                        string next = sr.ReadLine() ?? string.Empty;
                        next = next.Trim();
                        // Signal lines must follow their frame line directly; the first non-signal
                        // line ends the frame and is examined next.
                        while (next.StartsWith("SG_"))
                        {
                            // Each signal is given the owning frame's arbitration id.
                            SignalDefinition sg = new SignalDefinition(mf.ArbitrationId, next);
                            mf.AddSignal(sg);
                            next = sr.ReadLine() ?? string.Empty;
                            next = next.Trim();
                        }
                        
                        //This line should now be empty.
                        line = next;
                        // Skips blank lines between frames; reaching end of file here ends the
                        // loop.
                        while (string.IsNullOrEmpty(line) && !sr.EndOfStream)
                        {
                            line = sr.ReadLine() ?? string.Empty;
                            line = line.TrimStart();
                        }
                        //Match this message to the correct node
                        foreach(SourceNode no in ECUS)
                        {
                            // A frame whose source node matches no node is dropped. If two nodes
                            // share a name, both receive the same frame object.
                            if (no.NodeName == mf.SourceNode)
                            {
                                no.AddFrame(mf);
                            }
                        }
                    }
                }
                sr.Close();
            }
        }

        /// <summary>
        /// Returns every space-separated token except those starting with BU_, in their order on
        /// the line.
        /// </summary>
        private List<string> GetAllNodes(string bu)
        {
            List<string> names = new List<string>();
            string[] parts = bu.Split(new char[] { ' ' });
            foreach (string v in parts)
            {
                if (v.StartsWith("BU_") == false)
                {
                    names.Add(v);
                }
            }
            return names;
        }
    }
}
