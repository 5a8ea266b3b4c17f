-- Loaded first by LuaMgr.InitLua: the table in which LuaMgr's loader marks each script it hands out.
requireFiles = {}
