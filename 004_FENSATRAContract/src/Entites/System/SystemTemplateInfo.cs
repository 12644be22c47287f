/*
 * Holds one system template node with the same nine properties as TemplateInfo, where Type is an
 * InfoType and Content holds raw bytes, but it has no column-name constants.
 */
namespace FENSATRA.Contract.Entites.System
{
    public class SystemTemplateInfo
    {
        public string Id { get; set; }

        public byte[] Content { get; set; }

        public string Name { get; set; }

        public InfoType Type { get; set; }

        public string No { get; set; }

        public string ParentId { get; set; }

        public string JianBu { get; set; }

        public string JianNo { get; set; }

        /// <summary>
        /// 项目的 JianKFenXiang 列的值
        /// </summary>
        public string FenXiangId { get; set; }
    }
}
