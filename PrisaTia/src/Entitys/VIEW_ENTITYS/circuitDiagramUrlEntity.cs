using System.Collections.Generic;

namespace PrisaTia.Entitys.VIEW_ENTITYS
{
    /// <summary>
    /// The circuit diagram addresses of one kind (fuse box, schematic, location, end view).
    /// </summary>
    public class circuitDiagramUrlEntity
    {
        public string cirDiagramType { get; set; }
        public List<string> urls { get; set; }
    }
}
