-- make (from the repository root; encrypted with the password the code opens it with): dotnet run stubs/Mono.Data.Sqlite/makedb.cs -- Game/Resources/Raw/player.sql Game/Resources/Raw/player.bytes 'DB_PASSWORD_PLACEHOLDER'
-- player.db: the TextAsset Raw/player that PersistenceUserData copies to <ExtendResPath>/player.db on the first run.
-- A new install holds no mail, notice or remembered server, so the tables start empty; the game fills them.
PRAGMA page_size=512; -- small pages: each table takes at least one page

-- mail_id is the rowid: addMail inserts without it, and the list, trim, read and delete go by rowid / mail_id
CREATE TABLE user_mail(mail_id INTEGER PRIMARY KEY, user_id INTEGER, title TEXT, senderId INTEGER, sendername TEXT, content TEXT, sendTime TEXT, read INTEGER);

CREATE TABLE notice(notice_id INTEGER, content TEXT, popup INTEGER, imageName TEXT, title TEXT, backgroundImgId INTEGER);

-- the zone last chosen by each platform account
CREATE TABLE user_server(third_part_id TEXT, zone_id INTEGER);
