#!/usr/bin/env python3
"""Writes each readable table list data/tables/<name>.txt as the binary table file data/text/<name>.bin
that InfoMgr<T>.Init reads (<name> is the row class's name in lower case, as ToolHelper.LoadData looks for it).

A list: lines starting with '#' are comments. The first other line names the columns in the order the row
class's Load reads them, as name:type (int = Int32, long = Int64, string = Int32 byte length then UTF-8,
all little-endian). Each following line is one row: name=value pairs separated by tabs; a column left out
is 0 or the empty string. A file holds the rows back to back, with nothing before or between them.
Run: python3 data/tables/make_tables.py"""
import os, struct, sys

here = os.path.dirname(os.path.abspath(__file__))
out_dir = os.path.join(here, "..", "text")

def cell(kind, value):
    if kind == "int":
        return struct.pack("<i", int(value or 0))
    if kind == "long":
        return struct.pack("<q", int(value or 0))
    if kind == "string":
        data = value.encode("utf-8")
        return struct.pack("<i", len(data)) + data
    sys.exit("unknown column type " + kind)

def make(name):
    columns = None
    rows = []
    with open(os.path.join(here, name + ".txt"), encoding="utf-8") as f:
        for number, line in enumerate(f, 1):
            line = line.rstrip("\r\n")
            if not line.strip() or line.startswith("#"):
                continue
            if columns is None:
                columns = [c.split(":") for c in line.split()]
                continue
            values = {}
            for pair in line.split("\t"):
                key, _, value = pair.partition("=")
                if key not in dict(columns):
                    sys.exit("%s.txt line %d: no column %s" % (name, number, key))
                values[key] = value
            rows.append(b"".join(cell(kind, values.get(col, "")) for col, kind in columns))
    with open(os.path.join(out_dir, name + ".bin"), "wb") as o:
        o.write(b"".join(rows))
    print("%s.bin: %d rows" % (name, len(rows)))

for entry in sorted(os.listdir(here)):
    if entry.endswith(".txt"):
        make(entry[:-4])
