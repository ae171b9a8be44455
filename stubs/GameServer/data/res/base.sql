-- make (from the repository root; encrypted with the password the code opens it with): dotnet run stubs/Mono.Data.Sqlite/makedb.cs -- stubs/GameServer/data/res/base.sql stubs/GameServer/data/res/base.db 'DATABASE_PASSWORD_PLACEHOLDER'
-- base.db: the game data that PersistenceGameData reads (select * into the row classes: one column per public field).
-- It reaches the device through the resource update (202009 lists "base.db"; JRResourceUpdate.UnPackBaseDB writes it out).
PRAGMA page_size=512; -- small pages: each table takes at least one page

-- world map: group 1 is open and holds instances 1 and 2; group 2 is closed
CREATE TABLE cap_instance_group(group_id INTEGER, group_name TEXT, player_min_level INTEGER, is_open INTEGER);
INSERT INTO cap_instance_group VALUES (1,'Group 1',1,1),(2,'Group 2',10,0);

-- one row per instance and mode (1 easy, 2 hard: DataConfig.INSTANCE_MODE_*)
CREATE TABLE cap_instance(instance_id INTEGER, mode INTEGER, min_level INTEGER, instance_name TEXT, instance_icon INTEGER);
INSERT INTO cap_instance VALUES (1,1,1,'Instance 1',2001),(1,2,1,'Instance 1',2001),(2,1,1,'Instance 2',2002),(2,2,1,'Instance 2',2002);

CREATE TABLE cap_instance_group_mapping(group_id INTEGER, instance_id INTEGER);
INSERT INTO cap_instance_group_mapping VALUES (1,1),(1,2);

-- five stages per instance and mode (StageMap's five buttons); a new player's next stage is instance 1, stage 1, mode 1
-- (UserInstanceData); stage_type 0 = boss fight
CREATE TABLE cap_instance_stage(instance_id INTEGER, stage_id INTEGER, mode INTEGER, stage_type INTEGER, stage_name TEXT, player_min_level INTEGER, physical_delta_value INTEGER, stage_boss_level INTEGER, stage_boss_icon INTEGER);
INSERT INTO cap_instance_stage VALUES
 (1,1,1,1,'Stage 1-1',1,5,1,1001),(1,2,1,1,'Stage 1-2',1,5,2,1002),(1,3,1,0,'Stage 1-3',1,5,3,1003),(1,4,1,1,'Stage 1-4',1,5,4,1001),(1,5,1,0,'Stage 1-5',1,5,5,1003),
 (1,1,2,0,'Stage 1-1 Hard',1,10,5,1003),(1,2,2,0,'Stage 1-2 Hard',1,10,6,1003),(1,3,2,0,'Stage 1-3 Hard',1,10,7,1003),(1,4,2,0,'Stage 1-4 Hard',1,10,8,1003),(1,5,2,0,'Stage 1-5 Hard',1,10,9,1003),
 (2,1,1,1,'Stage 2-1',1,5,4,1001),(2,2,1,1,'Stage 2-2',1,5,5,1002),(2,3,1,0,'Stage 2-3',1,5,6,1003),(2,4,1,1,'Stage 2-4',1,5,7,1001),(2,5,1,0,'Stage 2-5',1,5,8,1003),
 (2,1,2,0,'Stage 2-1 Hard',1,10,8,1003),(2,2,2,0,'Stage 2-2 Hard',1,10,9,1003),(2,3,2,0,'Stage 2-3 Hard',1,10,10,1003),(2,4,2,0,'Stage 2-4 Hard',1,10,11,1003),(2,5,2,0,'Stage 2-5 Hard',1,10,12,1003);

-- tasks (ids come from the server's task list): task 1 = clear stage 1-1, task 2 = clear stage 1-2
CREATE TABLE task_achieve(task_id INTEGER, instance_group_id INTEGER, instance_id INTEGER, stage_id INTEGER, instance_mode INTEGER, do_num INTEGER);
INSERT INTO task_achieve VALUES (1,1,1,1,1,1),(2,1,1,2,1,1);

-- talk_type 1 accept, 2 submit, 3 before the battle, 4 after it (UserTaskData.talkType_*)
CREATE TABLE task_detail(task_id INTEGER, talk_type INTEGER, talk_index INTEGER, npc_id INTEGER, context TEXT, instance_group_id INTEGER, instance_id INTEGER, stage_id INTEGER, instance_mode INTEGER);
INSERT INTO task_detail VALUES
 (1,1,1,1,'Task 1 accept line 1',1,1,1,1),(1,1,2,1,'Task 1 accept line 2',1,1,1,1),
 (1,2,1,1,'Task 1 submit line 1',1,1,1,1),
 (1,3,1,1,'Task 1 battle start line 1',1,1,1,1),(1,4,1,1,'Task 1 battle end line 1',1,1,1,1),
 (2,1,1,1,'Task 2 accept line 1',1,1,2,1),(2,2,1,1,'Task 2 submit line 1',1,1,2,1);

-- materials: 3 x Material 1 mix into 1 x Material 2
CREATE TABLE cap_material(material_id INTEGER, material_name TEXT, material_icon INTEGER, material_quality TEXT, material_desc TEXT);
INSERT INTO cap_material VALUES (5001,'Material 1',5001,'1','Material 1 desc'),(5002,'Material 2',5002,'2','Material 2 desc');

CREATE TABLE cap_goods_exchange_detail(exchange_id INTEGER, src_goods_id INTEGER, src_goods_name TEXT, src_goods_type INTEGER, src_goods_icon INTEGER, src_goods_num INTEGER, dst_goods_id INTEGER, dst_goods_name TEXT, dst_goods_type INTEGER, dst_goods_icon INTEGER);
INSERT INTO cap_goods_exchange_detail VALUES (1,5001,'Material 1',5,5001,3,5002,'Material 2',5,5002);

CREATE TABLE material_roadmap(roadmap_id INTEGER, material_id INTEGER, material_name TEXT, material_icon INTEGER, roadmap_index INTEGER);
INSERT INTO material_roadmap VALUES (1,5001,'Material 1',5001,1),(1,5002,'Material 2',5002,2);

-- magic items: skill book, the four elf balls the capture screen names (6041-6044), three VIP cards, a gift package
CREATE TABLE cap_magic(magic_id INTEGER, magic_name TEXT, magic_icon INTEGER, magic_type INTEGER, magic_quality TEXT, magic_desc TEXT);
INSERT INTO cap_magic VALUES
 (3001,'Skill Book 1',3001,1,'1','Skill Book 1 desc'),
 (6041,'Elf Ball 1',6041,2,'1','Elf Ball 1 desc'),(6042,'Elf Ball 2',6042,2,'2','Elf Ball 2 desc'),
 (6043,'Elf Ball 3',6043,2,'3','Elf Ball 3 desc'),(6044,'Elf Ball 4',6044,2,'4','Elf Ball 4 desc'),
 (7001,'VIP Card 1',7001,3,'1','VIP Card 1 desc'),(7002,'VIP Card 2',7002,3,'2','VIP Card 2 desc'),(7003,'VIP Card 3',7003,3,'3','VIP Card 3 desc'),
 (8001,'Gift Package 1',8001,4,'1','Gift Package 1 desc');

-- plants 1001-1003 are the first choices; 1004 is what 1001 evolves into (icon id = plant id)
CREATE TABLE cap_plant(plant_id INTEGER, plant_name TEXT, plant_desc TEXT, plant_process INTEGER, family INTEGER, attact_type INTEGER, max_hp REAL, max_attact REAL, max_weaken_armor REAL, max_defence REAL, max_crit REAL, init_skill_id INTEGER, plant_icon INTEGER);
INSERT INTO cap_plant VALUES
 (1001,'Plant 1','Plant 1 desc',1,1,1,100,20,10,10,5,101,1001),
 (1002,'Plant 2','Plant 2 desc',1,2,2,120,15,10,15,5,102,1002),
 (1003,'Plant 3','Plant 3 desc',1,3,1,90,25,10,8,8,103,1003),
 (1004,'Plant 4','Plant 4 desc',2,1,1,200,40,20,20,10,101,1004);

CREATE TABLE cap_plant_evolution(plant_evolution_id INTEGER, src_plant_id INTEGER, min_plant_level INTEGER, dst_plant_id INTEGER);
INSERT INTO cap_plant_evolution VALUES (1,1001,10,1004);

-- consume_type 1 coins, 2 diamonds, other = material consume_ref_id
CREATE TABLE cap_plant_evolution_cost(plant_evolution_id INTEGER, consume_type INTEGER, consume_ref_id INTEGER, consume_num INTEGER);
INSERT INTO cap_plant_evolution_cost VALUES (1,1,0,1000),(1,3,5001,2);

CREATE TABLE evolution_roadmap(roadmap_id INTEGER, plant_id INTEGER, plant_name TEXT, plant_icon INTEGER, min_plant_level INTEGER, roadmap_index INTEGER);
INSERT INTO evolution_roadmap VALUES (1,1001,'Plant 1',1001,1,1),(1,1004,'Plant 4',1004,10,2);

-- skill_nature 1 active (one per family), 2 passive (DataConfig.SKILL_NATURE_*)
CREATE TABLE cap_plant_skill(skill_id INTEGER, skill_name TEXT, skill_type INTEGER, skill_nature INTEGER, family INTEGER, skill_affect_target INTEGER, skill_desc TEXT, skill_icon INTEGER);
INSERT INTO cap_plant_skill VALUES
 (101,'Skill 1',1,1,1,1,'Skill 1 desc',101),(102,'Skill 2',1,1,2,1,'Skill 2 desc',102),
 (103,'Skill 3',1,1,3,1,'Skill 3 desc',103),(201,'Skill 4',2,2,0,2,'Skill 4 desc',201);

CREATE TABLE cap_plant_skill_study(skill_id INTEGER, skill_level INTEGER, study_plant_min_level INTEGER, study_player_min_level INTEGER, money_cost INTEGER, diamond_cost INTEGER, magic_id INTEGER, magic_num INTEGER, study_success_rate REAL);
INSERT INTO cap_plant_skill_study SELECT skill_id, lv, 5*(lv-1)+1, 5*(lv-1)+1, 100*lv, 10*lv, 3001, lv, 1.0/lv FROM cap_plant_skill, (SELECT 1 AS lv UNION ALL SELECT 2 UNION ALL SELECT 3);

CREATE TABLE cap_plant_skill_affect(skill_id INTEGER, skill_level INTEGER, affect_desc TEXT);
INSERT INTO cap_plant_skill_affect SELECT skill_id, lv, skill_name || ' level ' || lv FROM cap_plant_skill, (SELECT 1 AS lv UNION ALL SELECT 2 UNION ALL SELECT 3);

CREATE TABLE const_plant_quality(quality_id INTEGER, quality_name TEXT, upper_rate REAL, virtual_rate_of_success REAL, diamond_cost REAL);
INSERT INTO const_plant_quality VALUES (1,'Quality 1',1.0,80,10),(2,'Quality 2',1.1,60,20),(3,'Quality 3',1.2,40,30),(4,'Quality 4',1.3,20,40),(5,'Quality 5',1.5,10,50);

CREATE TABLE const_plant_max_value(plant_id INTEGER, max_hp REAL, max_attact REAL, max_weaken_armor REAL, max_defence REAL, max_crit REAL);
INSERT INTO const_plant_max_value SELECT plant_id, max_hp, max_attact, max_weaken_armor, max_defence, max_crit FROM cap_plant;

CREATE TABLE const_plant_max_aptitude(plant_process INTEGER, max_hp REAL, max_attact REAL, max_weaken_armor REAL, max_defence REAL, max_crit REAL);
INSERT INTO const_plant_max_aptitude VALUES (1,10,10,10,10,10),(2,20,20,20,20,20);

-- team formations are looked up by the family of the plant in the middle cell
CREATE TABLE cap_plant_array_eye(array_eye_id INTEGER, array_eye_name TEXT, family INTEGER, array_desc TEXT);
INSERT INTO cap_plant_array_eye VALUES (1,'Array 1',1,'Array 1 desc'),(2,'Array 2',2,'Array 2 desc'),(3,'Array 3',3,'Array 3 desc');

-- warehouse grid prices: repo_type 1 plant house, 2 magic, 3 material; grid_pos 1-30
CREATE TABLE cap_repository_unlock(repo_type INTEGER, grid_pos INTEGER, money_cost INTEGER, diamond_cost INTEGER);
WITH RECURSIVE g(n) AS (SELECT 1 UNION ALL SELECT n+1 FROM g WHERE n<30)
INSERT INTO cap_repository_unlock SELECT t, n, 100*n, n FROM g, (SELECT 1 AS t UNION ALL SELECT 2 UNION ALL SELECT 3);

-- ids the code names: 1 aptitude refresh, 3 stamina (extend_1 stamina per diamond_cost), 8-11 elf balls 6041-6044
CREATE TABLE const_buy_event(id INTEGER, name TEXT, money_cost INTEGER, diamond_cost INTEGER, extend_1 INTEGER);
INSERT INTO const_buy_event VALUES (1,'Refresh aptitude',0,10,10),(3,'Buy stamina',0,1,5),
 (8,'Elf Ball 1',0,5,0),(9,'Elf Ball 2',0,10,0),(10,'Elf Ball 3',0,20,0),(11,'Elf Ball 4',0,50,0);

CREATE TABLE cap_player_level(level INTEGER, exp_begin INTEGER, exp_end INTEGER);
INSERT INTO cap_player_level VALUES (1,0,100),(2,100,300),(3,300,600);

CREATE TABLE cap_plant_exp(level INTEGER, exp_start INTEGER, exp_end INTEGER);
INSERT INTO cap_plant_exp VALUES (1,0,50),(2,50,150),(3,150,300);

CREATE TABLE cap_gold_ore_level(level INTEGER, level_up_need_time INTEGER, need_money INTEGER, add_money INTEGER, exploit_cd_time INTEGER);
INSERT INTO cap_gold_ore_level VALUES (1,60,100,10,60),(2,120,200,20,60);

-- guide 1 (first guide): step 1 a two-line dialog (method 0), step 2 a tap tip (method 1), then it ends.
-- guide 2: a dialog shown in GuideDialogScene whose last line goes on to MainMenuScene (isNewScene 1).
CREATE TABLE const_guide(guide_id INTEGER, step INTEGER, method INTEGER, methodId INTEGER);
INSERT INTO const_guide VALUES (1,1,0,1),(1,2,1,1),(2,1,0,2);

-- rect: "side,x,y,width,height" (side 0-8 = UIAnchor side) or "x,y,width,height"
CREATE TABLE const_guide_step(guideStepId INTEGER, rect TEXT, tipContent TEXT, direction INTEGER);
INSERT INTO const_guide_step VALUES (1,'4,0,0,120,60','Guide tip 1',0);

CREATE TABLE const_guide_dialog(dialog_id INTEGER, npc_id INTEGER, npc_pos INTEGER, step INTEGER, content TEXT, isNewScene INTEGER);
INSERT INTO const_guide_dialog VALUES (1,1,0,1,'Guide dialog 1 line 1',0),(1,1,0,2,'Guide dialog 1 line 2',0),(2,1,1,1,'Guide dialog 2 line 1',1);

CREATE TABLE const_task_dialogGuide(task_id INTEGER, guide_id INTEGER, scense TEXT);
INSERT INTO const_task_dialogGuide VALUES (1,1,'InstanceScene');

CREATE TABLE const_task_guide(task_id INTEGER, guide_id INTEGER);
INSERT INTO const_task_guide VALUES (1,1);

-- a FunctionLimit script (functionId set on the scene object) stays locked while limit_guide_id > the newest guide id
CREATE TABLE function_limit(function_id INTEGER, function_description TEXT, limit_guide_id INTEGER, unavailable_tip TEXT, available_tip TEXT);
INSERT INTO function_limit VALUES (1,'Function 1',0,'Function 1 locked','Function 1 open'),(2,'Function 2',2,'Function 2 opens after guide 2','Function 2 open');

CREATE TABLE const_res_stage(level INTEGER, stage INTEGER);
INSERT INTO const_res_stage VALUES (1,1),(10,2);

-- loading screen tips (must not be empty: Loading picks tips[Random.Range(0, count)])
CREATE TABLE tip_content(tip_id INTEGER, tip_content TEXT);
INSERT INTO tip_content VALUES (1,'Tip 1'),(2,'Tip 2');
