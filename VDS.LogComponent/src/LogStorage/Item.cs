/*
 * Holds one logged command as a type, an ID and a command string, and writes the ID and command as
 * attributes of a given XML node.
 */
using System;
using System.Xml;

namespace VDS.LogComponent.LogStorage {
    class Item : IItem, IXMLWriter
    {
        public Item(ItemType type, string id, string command)
        {
            this.Type = type;
            this.ID = id;
            this.Command = command;
        }

        private ItemType type;

        public ItemType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        private string id;

        public string ID
        {
            get { return this.id; }
            set { this.id = value; }
        }

        private string command;

        public string Command
        {
            get { return this.command; }
            set { this.command = value; }
        }

        /// <summary>
        /// The caller supplies an element already created in some document; only ID and Command are
        /// written, Type is not, and values may be set after appending because the node holds the
        /// same attribute objects.
        /// </summary>
        public void WriteToXml(XmlNode nodeItem)
        {
            XmlAttribute attrID = nodeItem.OwnerDocument.CreateAttribute("ID");
            XmlAttribute attrCommand = nodeItem.OwnerDocument.CreateAttribute("Command");

            nodeItem.Attributes.Append(attrID);
            nodeItem.Attributes.Append(attrCommand);

            attrID.Value = this.ID;
            attrCommand.Value = this.Command;
        }
    }
}
