#!/usr/bin/env python3
# Stand-in server data: writes the sample templates the stand-in serves (data/templates.json and data/files/templates/<code>,
# template files as the 009 MbCommandHandlers read them: Info tree with InfoUris "CODE:path", InfoCell content, baseInfo
# mbCode/mbVersion) and the base data Tag.json and Fbfx.json. Table contents are sheets in the cell stand-in's byte format
# ("AXCELL1" + deflate of the workbook fields, see stubs/AxCELL50Lib/Workbook.cs): texts, cell and area variables, and
# links (a string variable "col,row,sheet" holding {"SpecialSNote"/"SNote": tag id}, see 007 Ver1.CellLinkModel).
# Run: python3 make-sample-template.py   (writes into data/ beside this script)
import json, os, sqlite3, struct, zlib

here = os.path.join(os.path.dirname(os.path.abspath(__file__)), "data")
i32 = lambda v: struct.pack("<i", v)


def text(s):
    b = s.encode("utf-8")
    n, out = len(b), b""
    while n >= 0x80:
        out += bytes([(n & 0x7F) | 0x80])
        n >>= 7
    return out + bytes([n]) + b


def sheet(cols, rows, texts=(), cells=(), areas=(), links=(), strings=()):
    """texts: (col, row, text); cells: (name, col, row) cell variables; areas: (name, col1, row1, col2, row2);
    links: (col, row, tag id); strings: (name, value) string variables. Columns and rows count from 1, one sheet."""
    names = [(name, 1, c, r, c, r, "") for name, c, r in cells] + [(name, 3, c1, r1, c2, r2, "") for name, c1, r1, c2, r2 in areas]
    names += [("%d,%d,0" % (c, r), 2, 0, 0, 0, 0, json.dumps({"SpecialSNote" if tag.startswith("e") else "SNote": tag}))
              for c, r, tag in links] + [(name, 2, 0, 0, 0, 0, value) for name, value in strings]
    body = b"".join(i32(v) for v in (0, 1, 0, 0, 1, 1))      # print mask, copies, single colour, current sheet/col/row
    body += i32(0) + i32(0) + i32(len(names))                 # palette, images, variables
    for name, kind, c1, r1, c2, r2, value in names:
        body += text(name) + b"".join(i32(v) for v in (kind, 0, c1, r1, c2, r2)) + text(value)
    body += i32(1) + text("第1页") + i32(cols) + i32(rows) + b"\x01\x01"  # one sheet: label, size, headers shown
    body += i32(0) + i32(0) + i32(0)                          # merges, lines, floating images
    for c, r, s in sorted(texts, key=lambda m: (m[1], m[0])):
        body += struct.pack("<q", (r << 32) | c) + b"\x01" + text(s) + b"\x00"
    body += struct.pack("<q", -1)
    deflate = zlib.compressobj(9, zlib.DEFLATED, -15)
    return b"AXCELL1" + deflate.compress(body) + deflate.flush()


def template(code, version, infos):
    """infos: (id, parent id, name, fbfx id, InfoType, path, content or None)"""
    path = os.path.join(here, "files", "templates", code)
    os.makedirs(os.path.dirname(path), exist_ok=True)
    if os.path.exists(path):
        os.remove(path)
    db = sqlite3.connect(path)
    db.executescript("""
CREATE TABLE [Info] ([Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, [ParentId] NVARCHAR(50) COLLATE NOCASE,
  [CommonXiangId] NVARCHAR(50) COLLATE NOCASE, [Name] NVARCHAR COLLATE NOCASE, [FbfxId] NVARCHAR(50) COLLATE NOCASE,
  [InfoType] INTEGER NOT NULL, [InfoUri] NVARCHAR COLLATE NOCASE, [SortNo] INTEGER NOT NULL, PRIMARY KEY ([Id]));
CREATE TABLE [InfoCell] ([InfoId] NVARCHAR(50) NOT NULL COLLATE NOCASE, [Content] BLOB, PRIMARY KEY ([InfoId]));
CREATE TABLE [baseInfo] ([Name] NVARCHAR COLLATE NOCASE, [Value] NVARCHAR COLLATE NOCASE, PRIMARY KEY ([Name]));
""")
    db.execute("INSERT INTO [baseInfo] VALUES ('mbCode', ?), ('mbVersion', ?)", (code, str(version)))
    for sort, (id, parent, name, fbfx, kind, uri, content) in enumerate(infos, 1):
        db.execute("INSERT INTO [Info] VALUES (?, ?, NULL, ?, ?, ?, ?, ?)", (id, parent, name, fbfx, kind, code + ":" + uri, sort))
        if content is not None:
            db.execute("INSERT INTO [InfoCell] VALUES (?, ?)", (id, content))
    db.commit()
    db.close()


# Mbs.InfoType: Folder 1; tables keep the project's numbers: 检验批 (Article) 2, 分部 (StateInfo) 4, 分项 (End) 6; 规格书 24, 目录 25.
# A non-VIP user may not open a template table whose id ends in a character of even code (MbForm CheckMbViewLimitedForUnVip): t4.
def jian(title):
    pos = lambda c, r: {"Col": c, "Row": r, "Sheet": 0}
    project = lambda primary, name, number, row, limit: {
        "IsPrimary": primary, "Name": name, "Number": number, "TotalPosition": pos(3, row), "MinCheckAmountPosition": pos(4, row),
        "CheckAmountPosition": pos(5, row), "RecordPosition": pos(6, row), "ResultPosition": pos(7, row),
        "PartTotalSettings": {"": {"Type": 0}}, "PartCheckAmountSettings": {"": {"Type": 2, "Amount": 5}},
        "PartRandomSettings": {"": {"StartValue": -limit, "EndValue": limit, "MinValue": -2 * limit, "MaxValue": 2 * limit}}}
    # 检验批 V4 设置（global_jian_data_v4）：容量单元格、两个检查项目（主控/一般）的总数、最小/实际抽样数量、检查记录和结果的位置
    model = {"CapacityPosition": pos(2, 4), "PartAndUnits": {"": "m²"},
             "Projects": [project(True, "轴线位置", "1", 7, 8), project(False, "垂直度", "2", 8, 10)]}
    return sheet(8, 16, texts=[(1, 1, title), (1, 2, "工程名称"), (1, 3, "分部(子分部)工程名称"), (5, 3, "分项工程名称"),
                               (1, 4, "检验批容量"), (5, 4, "验收日期"), (1, 6, "检查项目"), (2, 6, "设计要求"), (3, 6, "总数"),
                               (4, 6, "最小抽样数量"), (5, 6, "实际抽样数量"), (6, 6, "检查记录"), (7, 6, "检查结果"),
                               (1, 7, "轴线位置"), (2, 7, "±8mm"), (5, 7, "5"), (1, 8, "垂直度"), (2, 8, "±10mm"), (5, 8, "5"),
                               (2, 4, "100"), (1, 10, "平均合格率")],
                 cells=[("分部(子分部)工程名称[]", 2, 3), ("分项工程名称[]", 6, 3), ("检验批容量[]", 2, 4), ("平均合格率[]", 2, 10)],
                 links=[(2, 2, "a100"), (6, 4, "e1")], strings=[("global_jian_data_v4", json.dumps(model, ensure_ascii=False))])


xiang = sheet(8, 16, texts=[(1, 1, "分项工程质量验收记录"), (1, 2, "分部(子分部)工程名称"), (5, 2, "检验批数量"), (1, 3, "分项工程工程量"),
                            (1, 4, "序号"), (2, 4, "检验批名称"), (3, 4, "检验批容量"), (4, 4, "部位/区段"), (5, 4, "施工单位检查结果"),
                            (6, 4, "合格率"), (1, 12, "平均合格率")],
              cells=[("分部(子分部)工程名称[]", 2, 2), ("检验批数量[]", 6, 2), ("分项工程工程量[]", 2, 3), ("汇总表平均合格率[]", 2, 12)],
              areas=[("序号[]", 1, 5, 1, 11), ("检验批名称[]", 2, 5, 2, 11), ("检验批容量[]", 3, 5, 3, 11), ("部位/区段[]", 4, 5, 4, 11),
                     ("施工单位检查结果[]", 5, 5, 5, 11), ("合格率[]", 6, 5, 6, 11)],
              links=[(2, 1, "a100")])
bu = sheet(8, 16, texts=[(1, 1, "分部工程质量验收记录"), (1, 2, "子分部工程数量"), (5, 2, "分项工程数量"), (1, 4, "序号"),
                         (2, 4, "子分部工程名称"), (3, 4, "分项工程名称"), (4, 4, "检验批数量"), (5, 4, "施工单位检查评定结果"), (1, 12, "平均合格率")],
           cells=[("子分部工程数量[]", 2, 2), ("分项工程数量[]", 6, 2), ("汇总表平均合格率[]", 2, 12)],
           areas=[("序号[]", 1, 5, 1, 11), ("子分部工程名称[]", 2, 5, 2, 11), ("分项工程名称[]", 3, 5, 3, 11), ("检验批数量[]", 4, 5, 4, 11),
                  ("施工单位检查评定结果[]", 5, 5, 5, 11), ("合格率[]", 6, 5, 6, 11)])
template("SAMPLE", 2, [
    ("f1", None, "示例分部", None, 1, "示例分部", None),
    ("b1", "f1", "地基与基础分部工程质量验收记录", "01", 4, "示例分部/地基与基础分部工程质量验收记录", bu),
    ("x1", "b1", "土方开挖分项工程质量验收记录", "0101", 6, "示例分部/地基与基础分部工程质量验收记录/土方开挖分项工程质量验收记录", xiang),
    ("t1", "x1", "土方开挖检验批质量验收记录", "0101", 2, "示例分部/地基与基础分部工程质量验收记录/土方开挖分项工程质量验收记录/土方开挖检验批质量验收记录", jian("土方开挖检验批质量验收记录")),
    ("t3", "x1", "土方回填检验批质量验收记录", "0102", 2, "示例分部/地基与基础分部工程质量验收记录/土方开挖分项工程质量验收记录/土方回填检验批质量验收记录", jian("土方回填检验批质量验收记录")),
    ("t4", "x1", "基坑支护检验批质量验收记录", "0103", 2, "示例分部/地基与基础分部工程质量验收记录/土方开挖分项工程质量验收记录/基坑支护检验批质量验收记录", jian("基坑支护检验批质量验收记录")),
])
# 系统模板：报验单（规格书，链接 e901 表名、e902 工程名、e903、e1/e13 日期）和国标原始记录（原始记录生成读的区域）
byd = sheet(8, 12, texts=[(1, 2, "工程名称"), (1, 3, "报验内容"), (1, 4, "报验部位"), (1, 5, "报验日期"), (5, 5, "验收日期")],
            links=[(1, 1, "e901"), (2, 2, "a100"), (2, 3, "e902"), (2, 4, "e903"), (2, 5, "e1"), (6, 5, "e13")])
yuan = sheet(8, 20, texts=[(1, 1, "原始记录"), (1, 2, "检验批名称"), (5, 2, "检验批编号"), (1, 3, "分部(子分部)工程名称"), (5, 3, "分项工程名称"),
                           (1, 4, "检验批部位"), (5, 4, "验收日期"), (1, 5, "编号"), (2, 5, "验收项目"), (4, 5, "验收部位"), (6, 5, "验收情况记录")],
             cells=[("检验批名称[]", 2, 2), ("检验批编号[]", 6, 2), ("分部(子分部)工程名称[]", 2, 3), ("分项工程名称[]", 6, 3),
                    ("检验批部位[]", 2, 4), ("验收日期[]", 6, 4), ("第几页[]", 7, 1), ("总共页[]", 8, 1)],
             areas=[("编号[]", 1, 6, 1, 18), ("验收项目[]", 2, 6, 2, 18), ("验收部位[]", 4, 6, 4, 18), ("验收情况记录[]", 6, 6, 6, 18)])
template("SYSTEM_TEMPLATE", 1, [
    ("s1", None, "全国系统模板", None, 25, "全国系统模板", None),
    ("s3", "s1", "报验单", None, 25, "全国系统模板/报验单", None),
    ("s5", "s3", "检验批报验单", None, 24, "全国系统模板/报验单/检验批报验单", byd),
    ("s7", "s1", "原始记录", None, 25, "全国系统模板/原始记录", None),
    ("s9", "s7", "国标原始记录GB50300-2013", None, 24, "全国系统模板/原始记录/国标原始记录GB50300-2013", yuan),
])
with open(os.path.join(here, "templates.json"), "w", encoding="utf-8") as f:
    json.dump([{"Code": "SAMPLE", "Title": "示例模板", "ProvinceId": None, "ProfessionId": None, "Version": 2, "SortNo": 1},
               {"Code": "SYSTEM_TEMPLATE", "Title": "系统模板", "ProvinceId": None, "ProfessionId": None, "Version": 1, "SortNo": 2}],
              f, ensure_ascii=False)

# 标记（ZlDataTagType 8 = TXT，下载后是链接单元格的普通标记；e1、e13 由编号得日期格式）和分部分项
tags = [("a100", "工程名称"), ("a101", "单位工程名称"), ("a114", "施工单位"), ("b110", "检验批部位"), ("d1", "检查记录"),
        ("e1", "检查日期"), ("e3", "部位名称"), ("e12", "工程名称（自动）"), ("e13", "验收日期"),
        ("e901", "报验单标题"), ("e902", "报验工作名称"), ("e903", "报验部位")]
with open(os.path.join(here, "Tag.json"), "w", encoding="utf-8") as f:
    json.dump({"Version": 2, "Tags": [{"Id": i, "Name": n, "Type": 8, "DefaultContent": "", "SortNo": s} for s, (i, n) in enumerate(tags, 1)],
               "Aliases": []}, f, ensure_ascii=False)
fbfxs = [("01", None, "地基与基础", "01", "地基与基础"), ("0101", "01", "土方开挖", "010101", "地基与基础"),
         ("0102", "01", "土方回填", "010102", "地基与基础"), ("0103", "01", "基坑支护", "010103", "地基与基础")]
with open(os.path.join(here, "Fbfx.json"), "w", encoding="utf-8") as f:
    json.dump({"Version": 1, "Fbfxs": [{"Id": i, "ParentId": p, "Name": n, "Number": no, "FenBuName": fb, "ProvinceId": None, "SortNo": s}
                                       for s, (i, p, n, no, fb) in enumerate(fbfxs, 1)]}, f, ensure_ascii=False)
