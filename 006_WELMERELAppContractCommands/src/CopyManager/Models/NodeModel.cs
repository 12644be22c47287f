/*
 * Tree node: Nodes holds children of the same type, so copied data forms a recursive structure,
 * and each node's cell content travels as three separate byte arrays.
 */
using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.CopyManager.Models
{
    public class NodeModel
    {
        public string Name { get; set; }

        public NodeType NodeType { get; set; }

        public string FbfxId { get; set; }

        public string MbUri { get; set; }

        public byte[] CellContent { get; set; }

        public byte[] BaoCellContent { get; set; }
        
        public byte[] YuanCellContent { get; set; }

        public List<NodeModel> Nodes { get; set; }
    }
}
