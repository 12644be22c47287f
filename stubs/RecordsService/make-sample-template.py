#!/usr/bin/env python3
# Stand-in server data: writes one sample template the stand-in serves (data/templates.json and
# data/files/templates/SAMPLE, a template file as the 009 MbCommandHandlers read it: Info tree, InfoCell content,
# baseInfo mbCode/mbVersion). The table's content is a blank sheet in the cell stand-in's byte format
# ("AXCELL1" + deflate of the workbook fields, see stubs/AxCELL50Lib/Workbook.cs).
# Run: python3 make-sample-template.py   (writes into data/ beside this script)
import json, os, sqlite3, struct, zlib

here = os.path.join(os.path.dirname(os.path.abspath(__file__)), "data")
code, version = "SAMPLE", 1


def blank_sheet(cols, rows):
    i32 = lambda v: struct.pack("<i", v)
    body = b"".join(i32(v) for v in (0, 1, 0, 0, 1, 1))      # print mask, copies, single colour, current sheet/col/row
    body += i32(0) + i32(0) + i32(0)                          # palette, images, variables
    body += i32(1) + b"\x00" + i32(cols) + i32(rows) + b"\x01\x01"  # one sheet: empty label, size, headers shown
    body += i32(0) + i32(0) + i32(0) + struct.pack("<q", -1)  # merges, lines, floating images, no cells
    deflate = zlib.compressobj(9, zlib.DEFLATED, -15)
    return b"AXCELL1" + deflate.compress(body) + deflate.flush()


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
# Mbs.InfoType: Folder = 1, Article = 2 (检验批, a table that can be added to a project: MbInfoTypes.UnStatTable)
db.execute("INSERT INTO [Info] VALUES ('f1', NULL, NULL, '示例分部', NULL, 1, 'sample/f1', 1)")
db.execute("INSERT INTO [Info] VALUES ('t1', 'f1', NULL, '示例检验批记录表', NULL, 2, 'sample/t1', 1)")
db.execute("INSERT INTO [InfoCell] VALUES ('t1', ?)", (blank_sheet(10, 20),))
db.commit()
db.close()
with open(os.path.join(here, "templates.json"), "w", encoding="utf-8") as f:
    json.dump([{"Code": code, "Title": "示例模板", "ProvinceId": None, "ProfessionId": None, "Version": version, "SortNo": 1}],
              f, ensure_ascii=False)
