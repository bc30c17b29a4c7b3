#!/usr/bin/env python3
# Writes StreamingAssets/Standalone/information, the packaged resource index UpdateManager reads at
# start: zlib-compressed UTF-8 JSON {"version", "file_list": [{"path", "hash", "length", "skippable",
# "bundle_version"}]}, one entry a shipped file (path relative to the platform folder, SHA-1 hex).
# Run it from the repository root after changing anything under StreamingAssets/Standalone.
import hashlib, json, os, zlib

VERSION = "0.0.3"   # the packaged resource version, which UpdateManager reads from this index
root = os.path.join("StreamingAssets", "Standalone")
files = []
for folder, dirs, names in os.walk(root):
    dirs.sort()
    for name in sorted(names):
        path = os.path.join(folder, name)
        rel = os.path.relpath(path, root).replace(os.sep, "/")
        if rel == "information" or name == ".keep":
            continue
        data = open(path, "rb").read()
        files.append({"path": rel, "hash": hashlib.sha1(data).hexdigest(), "length": len(data),
                      "skippable": False, "bundle_version": VERSION})
index = json.dumps({"version": VERSION, "file_list": files}, indent=1).encode("utf-8")
with open(os.path.join(root, "information"), "wb") as f:
    f.write(zlib.compress(index, 9))
print(len(files), "files in", os.path.join(root, "information"))
