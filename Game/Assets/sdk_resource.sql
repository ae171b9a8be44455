-- make (from the repository root; encrypted with the password the code opens it with): dotnet run stubs/Mono.Data.Sqlite/makedb.cs -- Game/Assets/sdk_resource.sql Game/Assets/sdk_resource.db '<database-password>'
-- sdk_resource.db: the resources packed in the app. The Android side copies it into the resource folder, and
-- JRResourceCopy copies it to resource.db there when resource.db is absent; the resource update then adds base.db.
PRAGMA page_size=512; -- small pages: each table takes at least one page

-- the packed resources' version (the update request sends it once res_data holds more than one row)
CREATE TABLE res_info(res_stage INTEGER, res_version INTEGER);
INSERT INTO res_info VALUES (1,1);

-- contents, found through res_mapping.res_rowid = res_data.rowid
CREATE TABLE res_data(res_content BLOB);
CREATE TABLE res_mapping(res_name TEXT, res_size INTEGER, res_rowid INTEGER, res_ver INTEGER);

-- item icons "<id>.png" (ResourceLoader.getIconById) for the ids that base.db names: skills, plants, instances,
-- skill book, materials, elf balls, VIP cards, gift package. Each is the same blank 1x1 PNG.
WITH icon(id) AS (VALUES (101),(102),(103),(201),(1001),(1002),(1003),(1004),(2001),(2002),(3001),
 (5001),(5002),(6041),(6042),(6043),(6044),(7001),(7002),(7003),(8001))
INSERT INTO res_mapping(res_name, res_ver) SELECT id || '.png', 1 FROM icon;
INSERT INTO res_data(rowid, res_content) SELECT rowid, X'89504E470D0A1A0A0000000D49484452000000010000000108060000001F15C4890000000B49444154789C6360000200000500017A5EAB3F0000000049454E44AE426082' FROM res_mapping;
UPDATE res_mapping SET res_rowid = rowid, res_size = (SELECT length(res_content) FROM res_data WHERE res_data.rowid = res_mapping.rowid);
