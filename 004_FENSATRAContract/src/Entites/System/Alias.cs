/*
 * Holds one alias row: an Int64 id, SNote and SItem strings, and the province id and name.
 */
using System;

namespace FENSATRA.Contract.Entites.System
{
    public class Alias
    {
        public Int64 Id { get; set; }

        public string SNote { get; set; }

        public string SItem { get; set; }

        public Int64 ProvinceId { get; set; }

        public string ProvinceName { get; set; }
    }
}
