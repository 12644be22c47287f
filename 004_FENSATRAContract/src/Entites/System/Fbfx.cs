/*
 * Holds one Fbfx row: Int64 Zid, Id, Pid, Jypsl, Fxsl, FBFXTypeId and ProvinceId, a double Ord, a
 * Boolean Sele, and the strings Code, Name, BelongNo and FenbuName.
 */
using System;

namespace FENSATRA.Contract.Entites.System
{
    public class Fbfx
    {
        public Int64 Zid { get; set; }

        public Int64 Id { get; set; }

        public Int64 Pid { get; set; }

        public double Ord { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public Int64 Jypsl { get; set; }

        public Int64 Fxsl { get; set; }

        public Boolean Sele { get; set; }

        public string BelongNo { get; set; }

        public string FenbuName { get; set; }

        public Int64 FBFXTypeId { get; set; }

        public Int64 ProvinceId { get; set; }
    }
}
