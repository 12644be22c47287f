/*
 * Row shapes for tags. TagInfo forms a tree through ParentId. Alias pairs a TagId with a
 * ProvinceId and a Name, so one tag can carry a different name per province. TagValue pairs a tag
 * with content.
 */
using System;

namespace WELMEREL.Contract.Entities.Tags
{
    public class Alias
    {
        public string TagId { get; set; }
        public int ProvinceId { get; set; }
        public string Name { get; set; }
    }

    public class TagInfo
    {
        public string Id { get; set; }
        public string ParentId { get; set; }
        public string Name { get; set; }
        public TagCategory Category { get; set; }
        public TagType Type { get; set; }
        public string Data { get; set; }
    }

    public class TagValue
    {
        public string TagId { get; set; }
        public string Content { get; set; }
    }
}
