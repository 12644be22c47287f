/*
 * Builds a default set of building-location texts, grouped by construction category under string
 * keys. The static DefaultInfo getter creates a fresh UserDataInfo, gives it two empty
 * dictionaries, and fills only Axises with seventeen entries; Partes is returned empty. Every
 * value is one multi-line string: rows are joined with Environment.NewLine, the cells in a row are
 * separated by tab characters, and a tab also closes each row. No state is shared between calls,
 * because each read of DefaultInfo builds the whole object again from literals.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FENSATRA.App.Models
{
    /// <summary>
    /// Holds two string-to-string maps. A plain new UserDataInfo() leaves both properties null, so
    /// callers either assign them or go through DefaultInfo, which sets both before returning. Keys
    /// use the default string comparer, which is ordinal and case-sensitive, so a lookup must match
    /// the category text exactly, including the slash in a key such as 土方/垫层.
    /// </summary>
    public class UserDataInfo
    {
        /// <summary>
        /// 构建区域内容
        /// </summary>
        public Dictionary<String, String> Partes { set; get; }

        /// <summary>
        /// 构建轴网
        /// </summary>
        public Dictionary<String, String> Axises { get; set; }

        /// <summary>
        /// 构建对象
        /// </summary>
        public static UserDataInfo DefaultInfo
        {
            // Nothing is cached. Each access allocates a new instance and new dictionaries and
            // concatenates every value again, since Environment.NewLine is read at run time and
            // the strings cannot be folded into constants. A caller can add, remove or edit
            // entries on the returned object without affecting what the next reader of DefaultInfo
            // receives. Code that reads the property inside a loop pays the full build cost on
            // each pass.
            get
            {
                // Built with the parameterless constructor, so both dictionaries start out null
                // and must be assigned before any Add below runs.
                UserDataInfo userInfo = new UserDataInfo();

                // Axises is created first because all seventeen Add calls below target it.
                // Dictionary.Add throws ArgumentException when the key is already present. A new
                // category added here must therefore use a key not already used in this getter, or
                // every read of DefaultInfo will throw.
                userInfo.Axises = new Dictionary<string, string>();
                // Partes gets no entries in this getter, so a caller sees Count equal to zero
                // rather than null. Indexing it with a key throws KeyNotFoundException unless the
                // caller checks first with TryGetValue or ContainsKey.
                userInfo.Partes = new Dictionary<string, string>();

                // Each row names a rectangle of the grid with four axis labels. A 轴至 cell sits
                // between the two labels of a span, 轴交 introduces the crossing pair, and 轴 closes
                // the row; there is no element-type cell. Splitting the first row on a tab yields
                // 1/D-G, 轴至, 1-B, 轴交, D-1, 轴至, 1-1 and 轴, then an empty string, because the row
                // ends in a tab. There are twenty-four rows, and the last has no trailing newline,
                // so splitting the value on Environment.NewLine gives exactly twenty-four pieces.
                userInfo.Axises.Add("土方/垫层", "1/D-G\t轴至\t1-B\t轴交\tD-1\t轴至\t1-1\t轴\t" + Environment.NewLine +
                    "1/D-G\t轴至\t1-B\t轴交\t1-1\t轴至\t1-4\t轴\t" + Environment.NewLine +
                    "D-G\t轴至\t1-B\t轴交\t1-12\t轴至\t1-15\t轴\t" + Environment.NewLine +
                    "D-G\t轴至\tD-J\t轴交\tD-13\t轴至\tD-15\t轴\t" + Environment.NewLine +
                    "1-B\t轴至\t1-D\t轴交\tD-1\t轴至\t1-1\t轴\t" + Environment.NewLine +
                    "1-B\t轴至\t1-D\t轴交\t1-1\t轴至\t1-4\t轴\t" + Environment.NewLine +
                    "1-C\t轴至\t1-F\t轴交\t1-4\t轴至\t1-5\t轴\t" + Environment.NewLine +
                    "1-C\t轴至\t1-E\t轴交\t1-5\t轴至\t1-7\t轴\t" + Environment.NewLine +
                    "1-C\t轴至\t1-E\t轴交\t1-7\t轴至\t1-8\t轴\t" + Environment.NewLine +
                    "1-C\t轴至\t1-E\t轴交\t1-8\t轴至\t1-9\t轴\t" + Environment.NewLine +
                    "1-C\t轴至\t1-E\t轴交\t1-9\t轴至\t1-11\t轴\t" + Environment.NewLine +
                    "1-C\t轴至\t1-F\t轴交\t1-11\t轴至\t1-12\t轴\t" + Environment.NewLine +
                    "1-C\t轴至\t1-E\t轴交\t1-12\t轴至\t1-15\t轴\t" + Environment.NewLine +
                    "D-J\t轴至\tD-M\t轴交\tD-13\t轴至\tD-15\t轴\t" + Environment.NewLine +
                    "1-D\t轴至\t1-F\t轴交\t1-1\t轴至\t1-4\t轴\t" + Environment.NewLine +
                    "1-D\t轴至\t1-F\t轴交\t1-12\t轴至\t1-15\t轴\t" + Environment.NewLine +
                    "D-L\t轴至\tD-N\t轴交\tD-1\t轴至\t1-1\t轴\t" + Environment.NewLine +
                    "1-F\t轴至\t1-H\t轴交\t1-1\t轴至\t1-2\t轴\t" + Environment.NewLine +
                    "1-F\t轴至\t1-H\t轴交\t1-2\t轴至\t1-3\t轴\t" + Environment.NewLine +
                    "1-F\t轴至\t1-H\t轴交\t1-3\t轴至\t1-5\t轴\t" + Environment.NewLine +
                    "1-E\t轴至\t1-F\t轴交\t1-5\t轴至\t1-6\t轴\t" + Environment.NewLine +
                    "1-E\t轴至\t1-F\t轴交\t1-6\t轴至\t1-7\t轴\t" + Environment.NewLine +
                    "1-E\t轴至\t1-F\t轴交\t1-7\t轴至\t1-8\t轴\t" + Environment.NewLine +
                    "1-E\t轴至\t1-F\t轴交\t1-8\t轴至\t1-9\t轴\t");

                // Intersection rows: one axis label, 轴交, a second label, 轴, then the element type
                // 承台, which gives five non-empty cells per row. Each of the twenty-four rows names
                // a single grid crossing rather than a span. Code written for the rectangle layout
                // of the previous entry will not find a 轴至 cell here.
                userInfo.Axises.Add("基础承台", "1/D-G\t轴交\tD-1\t轴\t承台\t" + Environment.NewLine +
                    "1/D-G\t轴交\t1-1\t轴\t承台\t" + Environment.NewLine +
                    "1/D-G\t轴交\t1-4\t轴\t承台\t" + Environment.NewLine +
                    "1/D-G\t轴交\tD-6\t轴\t承台\t" + Environment.NewLine +
                    "1/D-G\t轴交\t1-8\t轴\t承台\t" + Environment.NewLine +
                    "1/D-G\t轴交\tD-10\t轴\t承台\t" + Environment.NewLine +
                    "1/D-G\t轴交\t1-12\t轴\t承台\t" + Environment.NewLine +
                    "D-G\t轴交\t1-12\t轴\t承台\t" + Environment.NewLine +
                    "D-G\t轴交\t1-15\t轴\t承台\t" + Environment.NewLine +
                    "D-G\t轴交\tD-13\t轴\t承台\t" + Environment.NewLine +
                    "D-G\t轴交\tD-15\t轴\t承台\t" + Environment.NewLine +
                    "D-J\t轴交\tD-13\t轴\t承台\t" + Environment.NewLine +
                    "D-J\t轴交\tD-15\t轴\t承台\t" + Environment.NewLine +
                    "D-K\t轴交\t1-4\t轴\t承台\t" + Environment.NewLine +
                    "D-K\t轴交\tD-6\t轴\t承台\t" + Environment.NewLine +
                    "D-K\t轴交\t1-8\t轴\t承台\t" + Environment.NewLine +
                    "D-K\t轴交\tD-10\t轴\t承台\t" + Environment.NewLine +
                    "D-K\t轴交\t1-12\t轴\t承台\t" + Environment.NewLine +
                    "D-L\t轴交\tD-1\t轴\t承台\t" + Environment.NewLine +
                    "D-L\t轴交\t1-1\t轴\t承台\t" + Environment.NewLine +
                    "D-L\t轴交\t1-4\t轴\t承台\t" + Environment.NewLine +
                    "D-L\t轴交\tD-6\t轴\t承台\t" + Environment.NewLine +
                    "D-L\t轴交\t1-8\t轴\t承台\t" + Environment.NewLine +
                    "D-L\t轴交\tD-10\t轴\t承台\t");

                // Each row pairs a span with a single crossing axis: label, 轴至, label, 轴交, label,
                // 轴, then 地梁, seven non-empty cells. The first row reads as 1/D-G to D-K, crossed
                // by 1-1. Twenty-four rows.
                userInfo.Axises.Add("基础地梁", "1/D-G\t轴至\tD-K\t轴交\t1-1\t轴\t地梁\t" + Environment.NewLine +
                    "1/D-G\t轴至\tD-K\t轴交\t1-4\t轴\t地梁\t" + Environment.NewLine +
                    "1/D-G\t轴至\tD-K\t轴交\t1-8\t轴\t地梁\t" + Environment.NewLine +
                    "1/D-G\t轴至\tD-K\t轴交\t1-12\t轴\t地梁\t" + Environment.NewLine +
                    "D-G\t轴至\tD-K\t轴交\t1-15\t轴\t地梁\t" + Environment.NewLine +
                    "D-G\t轴至\tD-J\t轴交\tD-13\t轴\t地梁\t" + Environment.NewLine +
                    "D-G\t轴至\tD-J\t轴交\tD-15\t轴\t地梁\t" + Environment.NewLine +
                    "1-B\t轴至\t1-D\t轴交\t1-1\t轴\t地梁\t" + Environment.NewLine +
                    "1-B\t轴至\t1-D\t轴交\t1-4\t轴\t地梁\t" + Environment.NewLine +
                    "1-C\t轴至\t1-D\t轴交\t1-5\t轴\t地梁\t" + Environment.NewLine +
                    "1-C\t轴至\t1-D\t轴交\t1-8\t轴\t地梁\t" + Environment.NewLine +
                    "1-B\t轴至\t1-D\t轴交\t1-12\t轴\t地梁\t" + Environment.NewLine +
                    "1-B\t轴至\t1-D\t轴交\t1-15\t轴\t地梁\t" + Environment.NewLine +
                    "D-J\t轴至\tD-M\t轴交\tD-13\t轴\t地梁\t" + Environment.NewLine +
                    "D-J\t轴至\tD-M\t轴交\tD-15\t轴\t地梁\t" + Environment.NewLine +
                    "D-L\t轴至\tD-N\t轴交\t1-1\t轴\t地梁\t" + Environment.NewLine +
                    "D-M\t轴至\tD-N\t轴交\t1-5\t轴\t地梁\t" + Environment.NewLine +
                    "D-M\t轴至\tD-N\t轴交\t1-6\t轴\t地梁\t" + Environment.NewLine +
                    "D-M\t轴至\tD-N\t轴交\t1-7\t轴\t地梁\t" + Environment.NewLine +
                    "D-M\t轴至\tD-N\t轴交\t1-8\t轴\t地梁\t" + Environment.NewLine +
                    "D-M\t轴至\tD-N\t轴交\t1-9\t轴\t地梁\t" + Environment.NewLine +
                    "D-M\t轴至\tD-N\t轴交\t1-10\t轴\t地梁\t" + Environment.NewLine +
                    "D-M\t轴至\tD-N\t轴交\t1-11\t轴\t地梁\t" + Environment.NewLine +
                    "D-M\t轴至\tD-N\t轴交\t1-12\t轴\t地梁\t");

                // Same seven-cell shape as the previous entry, but the span runs between numbered
                // labels such as D-1 and 1-1 and the crossing axis is a lettered one. The first
                // thirteen rows are crossed by D-N and the last nine by D-P, twenty-two rows in
                // all, fewer than the twenty-four used by most other entries.
                userInfo.Axises.Add("基础底板", "D-1\t轴至\t1-1\t轴交\tD-N\t轴\t底板\t" + Environment.NewLine +
                    "1-1\t轴至\t1-2\t轴交\tD-N\t轴\t底板\t" + Environment.NewLine +
                    "1-2\t轴至\t1-3\t轴交\tD-N\t轴\t底板\t" + Environment.NewLine +
                    "1-3\t轴至\t1-5\t轴交\tD-N\t轴\t底板\t" + Environment.NewLine +
                    "1-5\t轴至\t1-6\t轴交\tD-N\t轴\t底板\t" + Environment.NewLine +
                    "1-6\t轴至\t1-7\t轴交\tD-N\t轴\t底板\t" + Environment.NewLine +
                    "1-7\t轴至\t1-8\t轴交\tD-N\t轴\t底板\t" + Environment.NewLine +
                    "1-8\t轴至\t1-9\t轴交\tD-N\t轴\t底板\t" + Environment.NewLine +
                    "1-9\t轴至\t1-10\t轴交\tD-N\t轴\t底板\t" + Environment.NewLine +
                    "1-10\t轴至\t1-11\t轴交\tD-N\t轴\t底板\t" + Environment.NewLine +
                    "1-11\t轴至\t1-13\t轴交\tD-N\t轴\t底板\t" + Environment.NewLine +
                    "1-13\t轴至\t1-14\t轴交\tD-N\t轴\t底板\t" + Environment.NewLine +
                    "1-14\t轴至\t1-15\t轴交\tD-N\t轴\t底板\t" + Environment.NewLine +
                    "D-1\t轴至\tD-2\t轴交\tD-P\t轴\t底板\t" + Environment.NewLine +
                    "D-2\t轴至\tD-4\t轴交\tD-P\t轴\t底板\t" + Environment.NewLine +
                    "D-4\t轴至\tD-7\t轴交\tD-P\t轴\t底板\t" + Environment.NewLine +
                    "D-7\t轴至\tD-9\t轴交\tD-P\t轴\t底板\t" + Environment.NewLine +
                    "D-9\t轴至\tD-11\t轴交\tD-P\t轴\t底板\t" + Environment.NewLine +
                    "D-11\t轴至\tD-12\t轴交\tD-P\t轴\t底板\t" + Environment.NewLine +
                    "D-12\t轴至\tD-13\t轴交\tD-P\t轴\t底板\t" + Environment.NewLine +
                    "D-13\t轴至\tD-14\t轴交\tD-P\t轴\t底板\t" + Environment.NewLine +
                    "D-14\t轴至\tD-15\t轴交\tD-P\t轴\t底板\t");

                // Same five-cell intersection shape as 基础承台, with 柱 as the type cell. Twenty-four
                // rows. Some crossings, such as 1/D-G with D-1, appear in both entries. They are
                // separate rows because each entry is an independent string with no link to any
                // other.
                userInfo.Axises.Add("地下室柱", "D-G\t轴交\t1-12\t轴\t柱\t" + Environment.NewLine +
                    "D-G\t轴交\t1-15\t轴\t柱\t" + Environment.NewLine +
                    "1/D-G\t轴交\tD-1\t轴\t柱\t" + Environment.NewLine +
                    "1/D-G\t轴交\t1-1\t轴\t柱\t" + Environment.NewLine +
                    "1/D-G\t轴交\t1-4\t轴\t柱\t" + Environment.NewLine +
                    "1/D-G\t轴交\t1-6\t轴\t柱\t" + Environment.NewLine +
                    "1/D-G\t轴交\t1-8\t轴\t柱\t" + Environment.NewLine +
                    "1/D-G\t轴交\tD-10\t轴\t柱\t" + Environment.NewLine +
                    "1/D-G\t轴交\tD-12\t轴\t柱\t" + Environment.NewLine +
                    "D-J\t轴交\tD-3\t轴\t柱\t" + Environment.NewLine +
                    "D-J\t轴交\t1-4\t轴\t柱\t" + Environment.NewLine +
                    "D-J\t轴交\tD-6\t轴\t柱\t" + Environment.NewLine +
                    "D-J\t轴交\tD-7\t轴\t柱\t" + Environment.NewLine +
                    "1-C\t轴交\tD-1\t轴\t柱\t" + Environment.NewLine +
                    "1-C\t轴交\t1-1\t轴\t柱\t" + Environment.NewLine +
                    "1-C\t轴交\t1-4\t轴\t柱\t" + Environment.NewLine +
                    "1-C\t轴交\t1-5\t轴\t柱\t" + Environment.NewLine +
                    "1-C\t轴交\t1-6\t轴\t柱\t" + Environment.NewLine +
                    "1-C\t轴交\t1-8\t轴\t柱\t" + Environment.NewLine +
                    "1-C\t轴交\t1-9\t轴\t柱\t" + Environment.NewLine +
                    "1-C\t轴交\t1-11\t轴\t柱\t" + Environment.NewLine +
                    "1-C\t轴交\t1-12\t轴\t柱\t" + Environment.NewLine +
                    "1-C\t轴交\t1-15\t轴\t柱\t" + Environment.NewLine +
                    "1-D\t轴交\tD-1\t轴\t柱\t");

                // Each row has a fixed axis crossed by a span: label, 轴交, label, 轴至, label, 轴,
                // then 墙, seven non-empty cells. That puts 轴交 before 轴至, the reverse of 基础地梁,
                // which has the same width. Code that reads rows by cell position must therefore
                // choose its layout by category key, not by counting cells. Twenty-four rows.
                userInfo.Axises.Add("地下室墙", "D-G \t轴交\t1-12\t轴至\t1-15\t轴\t墙\t" + Environment.NewLine +
                    "D-G \t轴交\t1-15\t轴至\t1-16\t轴\t墙\t" + Environment.NewLine +
                    "1/D-G\t轴交\tD-1\t轴至\t1-1\t轴\t墙\t" + Environment.NewLine +
                    "1/D-G\t轴交\t1-1\t轴至\t1-4\t轴\t墙\t" + Environment.NewLine +
                    "1/D-G\t轴交\t1-4\t轴至\tD-6\t轴\t墙\t" + Environment.NewLine +
                    "1/D-G\t轴交\tD-6\t轴至\t1-8\t轴\t墙\t" + Environment.NewLine +
                    "1/D-G\t轴交\t1-8\t轴至\tD-10\t轴\t墙\t" + Environment.NewLine +
                    "1/D-G\t轴交\tD-10\t轴至\tD-11\t轴\t墙\t" + Environment.NewLine +
                    "D-1\t轴交\t1/D-G\t轴至\tD-K\t轴\t墙\t" + Environment.NewLine +
                    "D-1\t轴交\tD-K\t轴至\tD-L\t轴\t墙\t" + Environment.NewLine +
                    "D-1\t轴交\tD-L\t轴至\tD-N\t轴\t墙\t" + Environment.NewLine +
                    "D-1\t轴交\tD-N \t轴至\tD-P \t轴\t墙\t" + Environment.NewLine +
                    "1-1\t轴交\t1-B\t轴至\t1-C\t轴\t墙\t" + Environment.NewLine +
                    "1-1\t轴交\t1-C\t轴至\t1-D\t轴\t墙\t" + Environment.NewLine +
                    "1-1\t轴交\t1-D\t轴至\t1-H(2) \t轴\t墙\t" + Environment.NewLine +
                    "1-2\t轴交\t1-D\t轴至\t1-H\t轴\t墙\t" + Environment.NewLine +
                    "1-3\t轴交\t1-D\t轴至\t1-H（2）\t轴\t墙\t" + Environment.NewLine +
                    "1-4\t轴交\t1-B \t轴至\t1-C\t轴\t墙\t" + Environment.NewLine +
                    "1-5\t轴交\t1-B \t轴至\t1-C\t轴\t墙\t" + Environment.NewLine +
                    "1-5\t轴交\t1-D \t轴至\t1-H (2)\t轴\t墙\t" + Environment.NewLine +
                    "1-6\t轴交\t1-D\t轴至\t1-H\t轴\t墙\t" + Environment.NewLine +
                    "1-7\t轴交\t1-D\t轴至\t1-H\t轴\t墙\t" + Environment.NewLine +
                    "1-8\t轴交\t1-C\t轴至\t1-D\t轴\t墙\t" + Environment.NewLine +
                    "1-8\t轴交\t1-D\t轴至\t1-H\t轴\t墙\t");

                // Same seven-cell, crossing-first shape as the wall entry above, with 梁 as the
                // type cell. Its first eight rows repeat the axis cells of the first eight wall
                // rows. Twenty-four rows.
                userInfo.Axises.Add("地下室梁", "D-G \t轴交\t1-12\t轴至\t1-15\t轴\t梁\t" + Environment.NewLine +
                    "D-G \t轴交\t1-15\t轴至\t1-16\t轴\t梁\t" + Environment.NewLine +
                    "1/D-G\t轴交\tD-1\t轴至\t1-1\t轴\t梁\t" + Environment.NewLine +
                    "1/D-G\t轴交\t1-1\t轴至\t1-4\t轴\t梁\t" + Environment.NewLine +
                    "1/D-G\t轴交\t1-4\t轴至\tD-6\t轴\t梁\t" + Environment.NewLine +
                    "1/D-G\t轴交\tD-6\t轴至\t1-8\t轴\t梁\t" + Environment.NewLine +
                    "1/D-G\t轴交\t1-8\t轴至\tD-10\t轴\t梁\t" + Environment.NewLine +
                    "1/D-G\t轴交\tD-10\t轴至\tD-11\t轴\t梁\t" + Environment.NewLine +
                    "1-A\t轴交\t1-1\t轴至\t1-4\t轴\t梁\t" + Environment.NewLine +
                    "1-A\t轴交\t1-4\t轴至\tD-6\t轴\t梁\t" + Environment.NewLine +
                    "1-A\t轴交\tD-6\t轴至\t1-8\t轴\t梁\t" + Environment.NewLine +
                    "1-A\t轴交\t1-8\t轴至\tD-10\t轴\t梁\t" + Environment.NewLine +
                    "1-A\t轴交\tD-10\t轴至\t1-12\t轴\t梁\t" + Environment.NewLine +
                    "1-A\t轴交\t1-12\t轴至\t1-15\t轴\t梁\t" + Environment.NewLine +
                    "1-A\t轴交\t1-15\t轴至\t1-15\t轴\t梁\t" + Environment.NewLine +
                    "1-A\t轴交\t1-15\t轴至\tD-13\t轴\t梁\t" + Environment.NewLine +
                    "1-A\t轴交\tD-13\t轴至\tD-15\t轴\t梁\t" + Environment.NewLine +
                    "D-K\t轴交\tD-1\t轴至\t1-1\t轴\t梁\t" + Environment.NewLine +
                    "D-K\t轴交\t1-1\t轴至\t1-4\t轴\t梁\t" + Environment.NewLine +
                    "D-K\t轴交\t1-4\t轴至\t1-5\t轴\t梁\t" + Environment.NewLine +
                    "D-K\t轴交\t1-5\t轴至\t1-7\t轴\t梁\t" + Environment.NewLine +
                    "D-K\t轴交\t1-7\t轴至\t1-8\t轴\t梁\t" + Environment.NewLine +
                    "D-K\t轴交\t1-8\t轴至\t1-9\t轴\t梁\t" + Environment.NewLine +
                    "D-K\t轴交\t1-9\t轴至\t1-11\t轴\t梁\t");

                // Rectangle rows like 土方/垫层, but each row also carries the type cell 板, which
                // gives nine non-empty cells instead of eight. A tab split of one row therefore
                // yields ten pieces, the last empty. Twenty-four rows.
                userInfo.Axises.Add("地下室板", "1/D-G\t轴至\tD-K\t轴交\tD-1\t轴至\t1-1\t轴\t板\t" + Environment.NewLine +
                    "1/D-G\t轴至\tD-K\t轴交\t1-1\t轴至\t1-4\t轴\t板\t" + Environment.NewLine +
                    "1/D-G\t轴至\tD-K\t轴交\t1-4\t轴至\tD-6\t轴\t板\t" + Environment.NewLine +
                    "1/D-G\t轴至\tD-K\t轴交\tD-6\t轴至\t1-8\t轴\t板\t" + Environment.NewLine +
                    "1/D-G\t轴至\tD-K\t轴交\t1-8\t轴至\tD-10\t轴\t板\t" + Environment.NewLine +
                    "1/D-G\t轴至\tD-K\t轴交\tD-10\t轴至\t1-12\t轴\t板\t" + Environment.NewLine +
                    "1/D-G\t轴至\tD-K\t轴交\t1-12\t轴至\t1-15\t轴\t板\t" + Environment.NewLine +
                    "1/D-G\t轴至\tD-J \t轴交\t1-15\t轴至\tD-13\t轴\t板\t" + Environment.NewLine +
                    "1/D-G\t轴至\tD-J \t轴交\tD-13\t轴至\tD-15\t轴\t板\t" + Environment.NewLine +
                    "1/D-G\t轴至\tD-J \t轴交\tD-15\t轴至\tD-17\t轴\t板\t" + Environment.NewLine +
                    "D-K\t轴至\tD-L\t轴交\tD-1\t轴至\t1-1\t轴\t板\t" + Environment.NewLine +
                    "D-K\t轴至\tD-L\t轴交\t1-1\t轴至\t1-4\t轴\t板\t" + Environment.NewLine +
                    "D-K\t轴至\tD-L\t轴交\t1-4\t轴至\t1-5\t轴\t板\t" + Environment.NewLine +
                    "D-K\t轴至\tD-L\t轴交\t1-5\t轴至\t1-7\t轴\t板\t" + Environment.NewLine +
                    "D-K\t轴至\tD-L\t轴交\t1-7\t轴至\t1-8\t轴\t板\t" + Environment.NewLine +
                    "D-K\t轴至\tD-L\t轴交\t1-8\t轴至\t1-9\t轴\t板\t" + Environment.NewLine +
                    "D-K\t轴至\tD-L\t轴交\t1-9\t轴至\t1-11\t轴\t板\t" + Environment.NewLine +
                    "D-K\t轴至\tD-L\t轴交\t1-11\t轴至\t1-12\t轴\t板\t" + Environment.NewLine +
                    "D-L\t轴至\tD-L\t轴交\t1-12\t轴至\t1-15\t轴\t板\t" + Environment.NewLine +
                    "D-L\t轴至\tD-N \t轴交\tD-1\t轴至\t1-1\t轴\t板\t" + Environment.NewLine +
                    "D-L\t轴至\tD-N \t轴交\t1-1\t轴至\t1-2\t轴\t板\t" + Environment.NewLine +
                    "D-L\t轴至\tD-N \t轴交\t1-2\t轴至\t1-3\t轴\t板\t" + Environment.NewLine +
                    "D-L\t轴至\tD-N \t轴交\t1-3\t轴至\t1-4\t轴\t板\t" + Environment.NewLine +
                    "D-L\t轴至\tD-N \t轴交\t1-5\t轴至\t1-7\t轴\t板\t");

                // Five-cell intersection rows with 柱 as the type cell, using labels such as D-b,
                // 4-A and D'-2. Code that parses a label should treat the lower-case letter and
                // the apostrophe as part of the label text. Twenty-four rows.
                userInfo.Axises.Add("主体柱", "D-b\t轴交\tD-1\t轴\t柱\t" + Environment.NewLine +
                    "D-b\t轴交\tD-3\t轴\t柱\t" + Environment.NewLine +
                    "D-b\t轴交\tD-5\t轴\t柱\t" + Environment.NewLine +
                    "D-b\t轴交\tD-8\t轴\t柱\t" + Environment.NewLine +
                    "D-b\t轴交\tD-9\t轴\t柱\t" + Environment.NewLine +
                    "D-b\t轴交\tD-11\t轴\t柱\t" + Environment.NewLine +
                    "D-b\t轴交\tD-12\t轴\t柱\t" + Environment.NewLine +
                    "4-A\t轴交\tD-3\t轴\t柱\t" + Environment.NewLine +
                    "4-A\t轴交\tD-5\t轴\t柱\t" + Environment.NewLine +
                    "4-A\t轴交\tD-8\t轴\t柱\t" + Environment.NewLine +
                    "4-A\t轴交\tD-9\t轴\t柱\t" + Environment.NewLine +
                    "4-A\t轴交\tD-11\t轴\t柱\t" + Environment.NewLine +
                    "4-A\t轴交\t4-10\t轴\t柱\t" + Environment.NewLine +
                    "4-B\t轴交\t4-1\t轴\t柱\t" + Environment.NewLine +
                    "4-B\t轴交\t4-2\t轴\t柱\t" + Environment.NewLine +
                    "4-B\t轴交\t4-5\t轴\t柱\t" + Environment.NewLine +
                    "4-B\t轴交\t4-7\t轴\t柱\t" + Environment.NewLine +
                    "4-B\t轴交\t4-9\t轴\t柱\t" + Environment.NewLine +
                    "4-B\t轴交\t4-10\t轴\t柱\t" + Environment.NewLine +
                    "4-B\t轴交\tD-1\t轴\t柱\t" + Environment.NewLine +
                    "4-C\t轴交\t4-4\t轴\t柱\t" + Environment.NewLine +
                    "4-C\t轴交\t4-6\t轴\t柱\t" + Environment.NewLine +
                    "4-D\t轴交\tD-1\t轴\t柱\t" + Environment.NewLine +
                    "4-D\t轴交\tD'-2\t轴\t柱\t");

                // Seven-cell span-then-crossing rows, the same layout as 基础地梁, with 墙 as the type
                // cell. Twenty-four rows. The first fourteen reappear in the 外墙 entry below
                // without the type cell.
                userInfo.Axises.Add("主体墙", "D-b\t轴至\t4-B\t轴交\tD-1\t轴\t墙\t" + Environment.NewLine +
                    "4-B\t轴至\t4-D\t轴交\tD-1\t轴\t墙\t" + Environment.NewLine +
                    "4-D\t轴至\tD'-B\t轴交\tD-1\t轴\t墙\t" + Environment.NewLine +
                    "D'-B\t轴至\tD'-F\t轴交\tD-1\t轴\t墙\t" + Environment.NewLine +
                    "D'-F\t轴至\tD'-J\t轴交\tD-1\t轴\t墙\t" + Environment.NewLine +
                    "4-A\t轴至\tD-c\t轴交\t4-1\t轴\t墙\t" + Environment.NewLine +
                    "4-A\t轴至\tD-c\t轴交\t4-2\t轴\t墙\t" + Environment.NewLine +
                    "4-A\t轴至\tD-c\t轴交\t4-5\t轴\t墙\t" + Environment.NewLine +
                    "4-A\t轴至\tD-c\t轴交\t4-7\t轴\t墙\t" + Environment.NewLine +
                    "4-A\t轴至\tD-c\t轴交\t4-9\t轴\t墙\t" + Environment.NewLine +
                    "4-A\t轴至\tD-c\t轴交\t4-10\t轴\t墙\t" + Environment.NewLine +
                    "D-c\t轴至\t4-B\t轴交\t4-1\t轴\t墙\t" + Environment.NewLine +
                    "D-c\t轴至\t4-B\t轴交\t4-2\t轴\t墙\t" + Environment.NewLine +
                    "D-c\t轴至\t4-B\t轴交\t4-5\t轴\t墙\t" + Environment.NewLine +
                    "D-c\t轴至\t4-B\t轴交\t4-7\t轴\t墙\t" + Environment.NewLine +
                    "D-c\t轴至\t4-B\t轴交\t4-9\t轴\t墙\t" + Environment.NewLine +
                    "D-c\t轴至\t4-B\t轴交\t4-10\t轴\t墙\t" + Environment.NewLine +
                    "4-C\t轴至\t4-D\t轴交\t4-3\t轴\t墙\t" + Environment.NewLine +
                    "4-C\t轴至\t4-D\t轴交\t4-4\t轴\t墙\t" + Environment.NewLine +
                    "4-C\t轴至\t4-D\t轴交\t4-6\t轴\t墙\t" + Environment.NewLine +
                    "4-C\t轴至\t4-D\t轴交\t4-8\t轴\t墙\t" + Environment.NewLine +
                    "D'-B\t轴至\tD'-D\t轴交\tD'-5\t轴\t墙\t" + Environment.NewLine +
                    "4-1\t轴至\t4-2\t轴交\t4-B\t轴\t墙\t" + Environment.NewLine +
                    "4-2\t轴至\t4-3\t轴交\t4-B\t轴\t墙\t");

                // Seven-cell span-then-crossing rows with 梁 as the type cell. The wall and beam
                // entries of the main structure therefore share one positional layout. Twenty-four
                // rows.
                userInfo.Axises.Add("主体梁", "D-b\t轴至\t4-A\t轴交\tD-3\t轴\t梁\t" + Environment.NewLine +
                    "D-b\t轴至\t4-A\t轴交\tD-3\t轴\t梁\t" + Environment.NewLine +
                    "D-b\t轴至\t4-A\t轴交\tD-5\t轴\t梁\t" + Environment.NewLine +
                    "D-b\t轴至\t4-A\t轴交\tD-8\t轴\t梁\t" + Environment.NewLine +
                    "D-b\t轴至\t4-A\t轴交\tD-9\t轴\t梁\t" + Environment.NewLine +
                    "D-b\t轴至\t4-A\t轴交\tD-11\t轴\t梁\t" + Environment.NewLine +
                    "D-b\t轴至\t4-A\t轴交\t4-10\t轴\t梁\t" + Environment.NewLine +
                    "D-b\t轴至\t4-B\t轴交\tD-12\t轴\t梁\t" + Environment.NewLine +
                    "4-A\t轴至\t4-B\t轴交\t4-2\t轴\t梁\t" + Environment.NewLine +
                    "4-A\t轴至\t4-B\t轴交\t4-5\t轴\t梁\t" + Environment.NewLine +
                    "4-A\t轴至\t4-B\t轴交\t4-7\t轴\t梁\t" + Environment.NewLine +
                    "4-A\t轴至\t4-B\t轴交\t4-9\t轴\t梁\t" + Environment.NewLine +
                    "D-c\t轴至\t4-B\t轴交\t4-10\t轴\t梁\t" + Environment.NewLine +
                    "D-c\t轴至\t4-B\t轴交\t4-1\t轴\t梁\t" + Environment.NewLine +
                    "4-B\t轴至\t4-C\t轴交\t4-3\t轴\t梁\t" + Environment.NewLine +
                    "4-B\t轴至\t4-C\t轴交\t4-6\t轴\t梁\t" + Environment.NewLine +
                    "4-B\t轴至\t4-C\t轴交\t4-8\t轴\t梁\t" + Environment.NewLine +
                    "4-B\t轴至\t4-C\t轴交\t4-10\t轴\t梁\t" + Environment.NewLine +
                    "4-B\t轴至\t4-D\t轴交\t4-1\t轴\t梁\t" + Environment.NewLine +
                    "4-C\t轴至\t4-D\t轴交\t4-10\t轴\t梁\t" + Environment.NewLine +
                    "4-D\t轴至\tD'-B\t轴交\tD'-2\t轴\t梁\t" + Environment.NewLine +
                    "4-D\t轴至\tD'-B\t轴交\tD'-4\t轴\t梁\t" + Environment.NewLine +
                    "4-D\t轴至\tD'-B\t轴交\tD'-6\t轴\t梁\t" + Environment.NewLine +
                    "4-D\t轴至\tD'-B\t轴交\t4-10\t轴\t梁\t");

                // Nine-cell rectangle rows with 板 as the type cell, the same layout as 地下室板.
                // Twenty-four rows. The 屋面 entry that follows repeats every axis cell of this one
                // in the same order and differs only in the last cell.
                userInfo.Axises.Add("主体板", "D-b\t轴至\t4-A\t轴交\tD-1\t轴至\tD-3\t轴\t板\t" + Environment.NewLine +
                    "D-b\t轴至\t4-A\t轴交\tD-3\t轴至\tD-5\t轴\t板\t" + Environment.NewLine +
                    "D-b\t轴至\t4-A\t轴交\tD-5\t轴至\tD-8\t轴\t板\t" + Environment.NewLine +
                    "D-b\t轴至\t4-A\t轴交\tD-8\t轴至\tD-9\t轴\t板\t" + Environment.NewLine +
                    "D-b\t轴至\t4-A\t轴交\tD-9\t轴至\tD-11\t轴\t板\t" + Environment.NewLine +
                    "D-b\t轴至\t4-A\t轴交\tD-11\t轴至\t4-10\t轴\t板\t" + Environment.NewLine +
                    "D-b\t轴至\tD-c\t轴交\t4-10\t轴至\tD-12\t轴\t板\t" + Environment.NewLine +
                    "4-A\t轴至\tD-c\t轴交\tD-1\t轴至\t4-3\t轴\t板\t" + Environment.NewLine +
                    "4-A\t轴至\t4-B\t轴交\t4-1\t轴至\t4-2\t轴\t板\t" + Environment.NewLine +
                    "4-A\t轴至\t4-B\t轴交\t4-2\t轴至\t4-5\t轴\t板\t" + Environment.NewLine +
                    "4-A\t轴至\t4-B\t轴交\t4-5\t轴至\t4-7\t轴\t板\t" + Environment.NewLine +
                    "4-A\t轴至\t4-B\t轴交\t4-7\t轴至\t4-9\t轴\t板\t" + Environment.NewLine +
                    "4-A\t轴至\t4-B\t轴交\t4-9\t轴至\t4-10\t轴\t板\t" + Environment.NewLine +
                    "D-c\t轴至\t4-B\t轴交\tD-1\t轴至\t4-3\t轴\t板\t" + Environment.NewLine +
                    "D-c\t轴至\tD'-B\t轴交\t4-10\t轴至\tD-12\t轴\t板\t" + Environment.NewLine +
                    "4-B\t轴至\t4-C\t轴交\t4-3\t轴至\t4-6\t轴\t板\t" + Environment.NewLine +
                    "4-B\t轴至\t4-C\t轴交\t4-6\t轴至\t4-8\t轴\t板\t" + Environment.NewLine +
                    "4-B\t轴至\t4-C\t轴交\t4-8\t轴至\t4-10\t轴\t板\t" + Environment.NewLine +
                    "4-B\t轴至\t4-D\t轴交\tD1-1\t轴至\t4-1\t轴\t板\t" + Environment.NewLine +
                    "4-B\t轴至\t4-D\t轴交\t4-1\t轴至\t4-3\t轴\t板\t" + Environment.NewLine +
                    "4-C\t轴至\t4-D\t轴交\t4-3\t轴至\t4-4\t轴\t板\t" + Environment.NewLine +
                    "4-C\t轴至\t4-D\t轴交\t4-6\t轴至\t4-8\t轴\t板\t" + Environment.NewLine +
                    "4-C\t轴至\t4-D\t轴交\t4-8\t轴至\t4-10\t轴\t板\t" + Environment.NewLine +
                    "4-D\t轴至\tD'-B\t轴交\tD1-1\t轴至\tD'-2\t轴\t板\t");

                // Row for row, the axis cells match 主体板, with 屋面 as the type cell. The two values
                // are separate literals, so a change to a grid position in one is not carried into
                // the other.
                userInfo.Axises.Add("屋面", "D-b\t轴至\t4-A\t轴交\tD-1\t轴至\tD-3\t轴\t屋面\t" + Environment.NewLine +
                    "D-b\t轴至\t4-A\t轴交\tD-3\t轴至\tD-5\t轴\t屋面\t" + Environment.NewLine +
                    "D-b\t轴至\t4-A\t轴交\tD-5\t轴至\tD-8\t轴\t屋面\t" + Environment.NewLine +
                    "D-b\t轴至\t4-A\t轴交\tD-8\t轴至\tD-9\t轴\t屋面\t" + Environment.NewLine +
                    "D-b\t轴至\t4-A\t轴交\tD-9\t轴至\tD-11\t轴\t屋面\t" + Environment.NewLine +
                    "D-b\t轴至\t4-A\t轴交\tD-11\t轴至\t4-10\t轴\t屋面\t" + Environment.NewLine +
                    "D-b\t轴至\tD-c\t轴交\t4-10\t轴至\tD-12\t轴\t屋面\t" + Environment.NewLine +
                    "4-A\t轴至\tD-c\t轴交\tD-1\t轴至\t4-3\t轴\t屋面\t" + Environment.NewLine +
                    "4-A\t轴至\t4-B\t轴交\t4-1\t轴至\t4-2\t轴\t屋面\t" + Environment.NewLine +
                    "4-A\t轴至\t4-B\t轴交\t4-2\t轴至\t4-5\t轴\t屋面\t" + Environment.NewLine +
                    "4-A\t轴至\t4-B\t轴交\t4-5\t轴至\t4-7\t轴\t屋面\t" + Environment.NewLine +
                    "4-A\t轴至\t4-B\t轴交\t4-7\t轴至\t4-9\t轴\t屋面\t" + Environment.NewLine +
                    "4-A\t轴至\t4-B\t轴交\t4-9\t轴至\t4-10\t轴\t屋面\t" + Environment.NewLine +
                    "D-c\t轴至\t4-B\t轴交\tD-1\t轴至\t4-3\t轴\t屋面\t" + Environment.NewLine +
                    "D-c\t轴至\tD'-B\t轴交\t4-10\t轴至\tD-12\t轴\t屋面\t" + Environment.NewLine +
                    "4-B\t轴至\t4-C\t轴交\t4-3\t轴至\t4-6\t轴\t屋面\t" + Environment.NewLine +
                    "4-B\t轴至\t4-C\t轴交\t4-6\t轴至\t4-8\t轴\t屋面\t" + Environment.NewLine +
                    "4-B\t轴至\t4-C\t轴交\t4-8\t轴至\t4-10\t轴\t屋面\t" + Environment.NewLine +
                    "4-B\t轴至\t4-D\t轴交\tD1-1\t轴至\t4-1\t轴\t屋面\t" + Environment.NewLine +
                    "4-B\t轴至\t4-D\t轴交\t4-1\t轴至\t4-3\t轴\t屋面\t" + Environment.NewLine +
                    "4-C\t轴至\t4-D\t轴交\t4-3\t轴至\t4-4\t轴\t屋面\t" + Environment.NewLine +
                    "4-C\t轴至\t4-D\t轴交\t4-6\t轴至\t4-8\t轴\t屋面\t" + Environment.NewLine +
                    "4-C\t轴至\t4-D\t轴交\t4-8\t轴至\t4-10\t轴\t屋面\t" + Environment.NewLine +
                    "4-D\t轴至\tD'-B\t轴交\tD1-1\t轴至\tD'-2\t轴\t屋面\t");

                // Rows here have two cells, a unit-type label and a room name, with no axis
                // markers. Each of the four unit types, 01户型 to 04户型, lists the same six rooms,
                // twenty-four rows in all. Splitting a row on a tab gives three pieces, the third
                // empty.
                userInfo.Axises.Add("装修", "01户型\t客厅\t" + Environment.NewLine +
                    "01户型\t餐厅\t" + Environment.NewLine +
                    "01户型\t主卧\t" + Environment.NewLine +
                    "01户型\t次卧1\t" + Environment.NewLine +
                    "01户型\t次卧2\t" + Environment.NewLine +
                    "01户型\t次卧3\t" + Environment.NewLine +
                    "02户型\t客厅\t" + Environment.NewLine +
                    "02户型\t餐厅\t" + Environment.NewLine +
                    "02户型\t主卧\t" + Environment.NewLine +
                    "02户型\t次卧1\t" + Environment.NewLine +
                    "02户型\t次卧2\t" + Environment.NewLine +
                    "02户型\t次卧3\t" + Environment.NewLine +
                    "03户型\t客厅\t" + Environment.NewLine +
                    "03户型\t餐厅\t" + Environment.NewLine +
                    "03户型\t主卧\t" + Environment.NewLine +
                    "03户型\t次卧1\t" + Environment.NewLine +
                    "03户型\t次卧2\t" + Environment.NewLine +
                    "03户型\t次卧3\t" + Environment.NewLine +
                    "04户型\t客厅\t" + Environment.NewLine +
                    "04户型\t餐厅\t" + Environment.NewLine +
                    "04户型\t主卧\t" + Environment.NewLine +
                    "04户型\t次卧1\t" + Environment.NewLine +
                    "04户型\t次卧2\t" + Environment.NewLine +
                    "04户型\t次卧3\t");

                // Two-cell unit-type and room rows, like 装修. The same four unit types each list
                // three rooms, so there are twelve rows.
                userInfo.Axises.Add("有防水要求的", "01户型\t厨房\t" + Environment.NewLine +
                    "01户型\t卫生间\t" + Environment.NewLine +
                    "01户型\t阳台\t" + Environment.NewLine +
                    "02户型\t厨房\t" + Environment.NewLine +
                    "02户型\t卫生间\t" + Environment.NewLine +
                    "02户型\t阳台\t" + Environment.NewLine +
                    "03户型\t厨房\t" + Environment.NewLine +
                    "03户型\t卫生间\t" + Environment.NewLine +
                    "03户型\t阳台\t" + Environment.NewLine +
                    "04户型\t厨房\t" + Environment.NewLine +
                    "04户型\t卫生间\t" + Environment.NewLine +
                    "04户型\t阳台\t");

                // Intersection rows with only three non-empty cells: label, 轴交, label. Unlike the
                // other intersection entries, there is no closing 轴 and no type cell, so a row
                // splits on a tab into four pieces. Thirteen rows, seven on D-b and six on 4-A.
                userInfo.Axises.Add("公共部分", "D-b\t轴交\tD-1\t" + Environment.NewLine +
                    "D-b\t轴交\tD-3\t" + Environment.NewLine +
                    "D-b\t轴交\tD-5\t" + Environment.NewLine +
                    "D-b\t轴交\tD-8\t" + Environment.NewLine +
                    "D-b\t轴交\tD-9\t" + Environment.NewLine +
                    "D-b\t轴交\tD-11\t" + Environment.NewLine +
                    "D-b\t轴交\t4-10\t" + Environment.NewLine +
                    "4-A\t轴交\tD-1\t" + Environment.NewLine +
                    "4-A\t轴交\t4-1\t" + Environment.NewLine +
                    "4-A\t轴交\t4-2\t" + Environment.NewLine +
                    "4-A\t轴交\t4-5\t" + Environment.NewLine +
                    "4-A\t轴交\t4-7\t" + Environment.NewLine +
                    "4-A\t轴交\t4-9\t");

                // Span-then-crossing rows with six non-empty cells, ending in 轴 with no type cell.
                // These fourteen rows match the first fourteen rows of 主体墙 cell for cell, up to
                // that entry's type cell. Code that pairs rows between the two entries by position
                // depends on both literals keeping that order.
                userInfo.Axises.Add("外墙", "D-b\t轴至\t4-B\t轴交\tD-1\t轴\t" + Environment.NewLine +
                    "4-B\t轴至\t4-D\t轴交\tD-1\t轴\t" + Environment.NewLine +
                    "4-D\t轴至\tD'-B\t轴交\tD-1\t轴\t" + Environment.NewLine +
                    "D'-B\t轴至\tD'-F\t轴交\tD-1\t轴\t" + Environment.NewLine +
                    "D'-F\t轴至\tD'-J\t轴交\tD-1\t轴\t" + Environment.NewLine +
                    "4-A\t轴至\tD-c\t轴交\t4-1\t轴\t" + Environment.NewLine +
                    "4-A\t轴至\tD-c\t轴交\t4-2\t轴\t" + Environment.NewLine +
                    "4-A\t轴至\tD-c\t轴交\t4-5\t轴\t" + Environment.NewLine +
                    "4-A\t轴至\tD-c\t轴交\t4-7\t轴\t" + Environment.NewLine +
                    "4-A\t轴至\tD-c\t轴交\t4-9\t轴\t" + Environment.NewLine +
                    "4-A\t轴至\tD-c\t轴交\t4-10\t轴\t" + Environment.NewLine +
                    "D-c\t轴至\t4-B\t轴交\t4-1\t轴\t" + Environment.NewLine +
                    "D-c\t轴至\t4-B\t轴交\t4-2\t轴\t" + Environment.NewLine +
                    "D-c\t轴至\t4-B\t轴交\t4-5\t轴\t");

                // The returned object has Axises filled and Partes empty. It belongs wholly to the
                // caller, since no field of the class keeps a reference to it.
                return userInfo;
            }
        }
    }
}
