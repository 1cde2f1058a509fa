#!/usr/bin/env python3
"""Writes each readable table list data/tables/<name>.txt as the binary table file data/text/<name>.bin
that InfoMgr<T>.Init reads (<name> is the row class's name in lower case, as ToolHelper.LoadData looks for it).

A table may be made of several lists: <name>.txt and any <name>.<part>.txt, read in the order of their file names, each
with the same column line; a row that an earlier list holds already is not written twice.

A list: lines starting with '#' are comments. The first other line names the columns in the order the row
class's Load reads them, as name:type (int = Int32, long = Int64, string = Int32 byte length then UTF-8,
all little-endian). Each following line is one row: name=value pairs separated by tabs; a column left out
is 0 or the empty string. A file holds the rows back to back, with nothing before or between them.

It also writes data/tables/uiprefabscripts.list as data/text/uiprefabscripts.txt, the protobuf-net
Dictionary<string, MiracleUIPrefab> that MiracleUIManager.InitUIPrefabScripts reads: each line is
prefab, child path (the prefab's own name for its root) and the script names, separated by tabs; any
uiprefabscripts.<part>.list is read after it.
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

def make(name, lists):
    table = None
    rows = []
    for list_name in lists:
        columns = None
        with open(os.path.join(here, list_name), encoding="utf-8") as f:
            for number, line in enumerate(f, 1):
                line = line.rstrip("\r\n")
                if not line.strip() or line.startswith("#"):
                    continue
                if columns is None:
                    columns = [c.split(":") for c in line.split()]
                    if table is not None and columns != table:
                        sys.exit("%s line %d: columns differ from %s" % (list_name, number, lists[0]))
                    table = columns
                    continue
                values = {}
                for pair in line.split("\t"):
                    key, _, value = pair.partition("=")
                    if key not in dict(columns):
                        sys.exit("%s line %d: no column %s" % (list_name, number, key))
                    values[key] = value
                row = b"".join(cell(kind, values.get(col, "")) for col, kind in columns)
                if row not in rows:
                    rows.append(row)
    with open(os.path.join(out_dir, name + ".bin"), "wb") as o:
        o.write(b"".join(rows))
    print("%s.bin: %d rows" % (name, len(rows)))

def varint(n):
    out = b""
    while True:
        byte = n & 0x7F
        n >>= 7
        if n:
            out += bytes([byte | 0x80])
        else:
            return out + bytes([byte])

def field(number, data):
    # A length-delimited field (strings and messages).
    return varint(number << 3 | 2) + varint(len(data)) + data

def make_prefab_scripts():
    prefabs = {}
    lists = sorted(e for e in os.listdir(here) if e.startswith("uiprefabscripts.") and e.endswith(".list"))
    for list_name in ["uiprefabscripts.list"] + [e for e in lists if e != "uiprefabscripts.list"]:
        with open(os.path.join(here, list_name), encoding="utf-8") as f:
            for number, line in enumerate(f, 1):
                line = line.rstrip("\r\n")
                if not line.strip() or line.startswith("#"):
                    continue
                parts = line.split("\t")
                if len(parts) < 3:
                    sys.exit("%s line %d: prefab, child path, scripts" % (list_name, number))
                scripts = prefabs.setdefault(parts[0], {}).setdefault(parts[1], [])
                scripts.extend(s for s in parts[2].split() if s not in scripts)
    # Dictionary entries are messages of key (1) and value (2); MiracleUIPrefab.subScripts is field 1.
    out = b""
    for prefab, children in prefabs.items():
        value = b"".join(field(1, field(1, path.encode("utf-8")) + b"".join(field(2, s.encode("utf-8")) for s in scripts))
                         for path, scripts in children.items())
        out += field(1, field(1, prefab.encode("utf-8")) + field(2, value))
    with open(os.path.join(out_dir, "uiprefabscripts.txt"), "wb") as o:
        o.write(out)
    print("uiprefabscripts.txt: %d prefabs" % len(prefabs))

tables = {}
for entry in sorted(os.listdir(here)):
    if entry.endswith(".txt"):
        tables.setdefault(entry.split(".")[0], []).append(entry)
for name, lists in sorted(tables.items()):
    make(name, sorted(lists, key=lambda e: (e != name + ".txt", e)))
make_prefab_scripts()
