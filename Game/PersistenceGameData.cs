/// <summary>
/// Serves read-only lookups over a bundled SQLite database of game data: instance groups and
/// stages, plants and their skills, evolution and roadmaps, warehouse unlock costs, tasks, guides
/// and level tables. One lazily created instance holds one open connection, and every query method
/// uses it the same way. Each method formats a SELECT from its arguments, runs it through the
/// connection, turns each row into a typed object with getDataObject, and closes the reader in a
/// finally block. Errors are logged, not thrown, so list methods return the rows read before a
/// failure and most single-row methods return null when nothing matches or the query fails. Callers
/// reach the queries through getInstance, and destroy drops that instance so the next getInstance
/// opens the database again.
/// </summary>
public class PersistenceGameData
{
    /// <summary>
    /// Private, so getInstance is the only way to create an instance. The file name is appended
    /// straight onto the extended resource path with no separator added, so that path must already
    /// end with one.
    /// </summary>
    private PersistenceGameData()
    {
        string path = GlobalConfig.getInstance().getExtendResPath() + "base.db";
        // The connection is opened once here and then shared by every query method for the life of
        // the instance.
        m_connection = new TaltaNex.Database.JRDB_SQLiteConnection();
        // Opens the database with a fixed password string. Nothing here catches a failure, so a
        // failed open surfaces from the constructor and therefore from the first getInstance call.
        m_connection.open(path, "DATABASE_PASSWORD_PLACEHOLDER");
    }

    /// <summary>
    /// Runs when the garbage collector finalizes an instance. Because destroy only clears the
    /// static reference, this is where the connection of a dropped instance gets closed.
    /// </summary>
    ~PersistenceGameData()
    {
        // The null check keeps close from being called on a connection that was never assigned or
        // was already cleared.
        if (m_connection != null)
        {
            m_connection.close();
            m_connection = null;
        }
    }

    /// <summary>
    /// Lazy creation: the first call opens the database, and later calls reuse the same object and
    /// connection until destroy clears it.
    /// </summary>
    public static PersistenceGameData getInstance()
    {
        if (m_instance == null)
        {
            m_instance = new PersistenceGameData();
        }

        return m_instance;
    }

    /// <summary>
    /// Releases the shared instance. It is a no-op, with no log line, when no instance exists.
    /// </summary>
    public static void destroy()
    {
        if (m_instance == null)
        {
            return;
        }
        UnityEngine.Debug.Log("PersistenceGameData destroy");
        // Only the reference is cleared here; the old connection stays open until its finalizer
        // runs, and the next getInstance opens a new one alongside it.
        m_instance = null;
    }

    /// <summary>
    /// Returns every instance group sorted by group_id. On an empty table the result is an empty
    /// list, never null.
    /// </summary>
    public System.Collections.Generic.List<cap_instance_group> getInstanceGroupList()
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        System.Collections.Generic.List<cap_instance_group> resultList = new System.Collections.Generic.List<cap_instance_group>(); 

        try
        {
            // string.Format with no arguments just returns the text; the query has no parameters.
            string strSql = string.Format("select * from cap_instance_group order by group_id asc");
            // The reader returned here is owned by this method and must be closed, which the
            // finally block does.
            dataReader = m_connection.execQuery(strSql);

            while (dataReader.Read())
            {
                // getDataObject builds an object of the requested type from the reader's current
                // row, so it must be called while Read has positioned the reader on a row.
                cap_instance_group data = m_connection.getDataObject<cap_instance_group>(dataReader);
                resultList.Add(data);
            }
        }
        catch (System.Exception ex)
        {
            // The exception is swallowed. The caller gets whatever rows were added before the
            // failure, which may be none.
            UnityEngine.Debug.Log("getInstanceGroupList fail: " + ex.Message);
        }
        finally
        {
            // The reader is still null if execQuery threw, so this check keeps the finally block
            // from throwing a second exception.
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return resultList;
    }
    /// <summary>
    /// Lists the instances of one group for one mode. The mapping table links groups to instances,
    /// and joining the group table adds a requirement that the group row exists.
    /// </summary>
    public System.Collections.Generic.List<cap_instance> getInstanceByGroupId(int groupId, int mode)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        System.Collections.Generic.List<cap_instance> resultList = new System.Collections.Generic.List<cap_instance>();
        try
        {
            // Example: groupId 3 and mode 1 give rows of cap_instance that the mapping table ties
            // to group 3 and whose mode is 1, sorted by instance_id. Both values are ints, so they
            // are formatted straight into the SQL.
            string strSql = string.Format("select t2.* from cap_instance_group t1,cap_instance t2, cap_instance_group_mapping t3 where t1.group_id = t3.group_id and t2.instance_id = t3.instance_id and t1.group_id={0} and t2.mode = {1} order by t2.instance_id asc", groupId, mode);
            dataReader = m_connection.execQuery(strSql);

            while (dataReader.Read())
            {
                cap_instance data = m_connection.getDataObject<cap_instance>(dataReader);
                resultList.Add(data);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getInstanceByGroupId " + groupId + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return resultList;
    }

    /// <summary>
    /// Returns the stages of one instance in one mode, sorted by stage_id, or an empty list when
    /// none match.
    /// </summary>
    public System.Collections.Generic.List<cap_instance_stage> getStageByInstanceId(int instanceId, int mode)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        System.Collections.Generic.List<cap_instance_stage> resultList = new System.Collections.Generic.List<cap_instance_stage>();
        try
        {
            string strSql = string.Format("select * from cap_instance_stage where instance_id ={0} and mode = {1} order by stage_id asc", instanceId, mode);
            dataReader = m_connection.execQuery(strSql);

            while (dataReader.Read())
            {
                cap_instance_stage data = m_connection.getDataObject<cap_instance_stage>(dataReader);
                resultList.Add(data);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getStageByInstanceId " + instanceId + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return resultList;
    }

    /// <summary>
    /// Only the first matching row is read. The result is null when group_id has no row or when the
    /// query fails.
    /// </summary>
    public cap_instance_group getInstanceGroupInfo(int id)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        cap_instance_group data = null;

        try
        {
            string strSql = string.Format("select * from cap_instance_group where group_id = {0}", id);
            dataReader = m_connection.execQuery(strSql);
            if (dataReader.Read())
            {
                data = m_connection.getDataObject<cap_instance_group>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getInstanceGroupInfo fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }

    /// <summary>
    /// Mode is part of the key here, so the same instance_id can give different rows, or none,
    /// depending on mode.
    /// </summary>
    public cap_instance getInstanceInfo(int id, int mode)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        cap_instance data = null;

        try
        {
            string strSql = string.Format("select * from cap_instance where instance_id = {0} and mode = {1}", id, mode);
            dataReader = m_connection.execQuery(strSql);
            if (dataReader.Read())
            {
                data = m_connection.getDataObject<cap_instance>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getInstanceInfo fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }
    /// <summary>
    /// Looks up one stage by instance, stage and mode together; all three must match for a non-null
    /// result.
    /// </summary>
    public cap_instance_stage getStageInfo(int instance_id, int stage_id, int mode)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        cap_instance_stage data = null;

        try
        {
            string strSql = string.Format("select * from cap_instance_stage where instance_id = {0} and stage_id = {1} and mode = {2}", instance_id, stage_id, mode);
            dataReader = m_connection.execQuery(strSql);
            if (dataReader.Read())
            {
                data = m_connection.getDataObject<cap_instance_stage>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getSgageInfo fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }

    /// <summary>
    /// Returns the first task_achieve row for the task, or null when there is none.
    /// </summary>
    public task_achieve getAchieveByTaskId(int taskId)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        task_achieve data = null;
        try
        {
            string strSql = string.Format("select * from task_achieve where task_id = {0}", taskId);
            dataReader = m_connection.execQuery(strSql);

            if (dataReader.Read())
            {
                data = m_connection.getDataObject<task_achieve>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getAchieveByTaskId fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }

    /// <summary>
    /// Single material row keyed by material_id, or null.
    /// </summary>
    public cap_material getMaterialById(int material_id)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        cap_material data = null;

        try
        {
            string strSql = string.Format("select * from cap_material where material_id={0}", material_id);
            dataReader = m_connection.execQuery(strSql);

            if (dataReader.Read())
            {
                data = m_connection.getDataObject<cap_material>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getMaterialById " + material_id + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }

    /// <summary>
    /// Despite returning one object, several rows may share a src_goods_id; only the first one
    /// SQLite yields is read and the rest are ignored.
    /// </summary>
    public cap_goods_exchange_detail getMaterialMixListById(int material_id)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        cap_goods_exchange_detail data = null;

        try
        {
            string strSql = string.Format("select * from cap_goods_exchange_detail where src_goods_id={0}", material_id);
            dataReader = m_connection.execQuery(strSql);

            if (dataReader.Read())
            {
                data = m_connection.getDataObject<cap_goods_exchange_detail>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getMaterialMixListById " + material_id + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }

    /// <summary>
    /// Single magic row keyed by magic_id, or null when absent or on failure.
    /// </summary>
    public cap_magic getMagicById(int magic_id)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        cap_magic data = null;

        try
        {
            string strSql = string.Format("select * from cap_magic where magic_id={0}", magic_id);
            dataReader = m_connection.execQuery(strSql);

            if (dataReader.Read())
            {
                data = m_connection.getDataObject<cap_magic>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getMagicById " + magic_id + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }
    /// <summary>
    /// Single plant row keyed by plant_id, or null.
    /// </summary>
    public cap_plant getPlantById(int plant_id)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        cap_plant data = null;

        try
        {
            string strSql = string.Format("select * from cap_plant where plant_id={0}", plant_id);
            dataReader = m_connection.execQuery(strSql);

            if (dataReader.Read())
            {
                data = m_connection.getDataObject<cap_plant>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getPlantById " + plant_id + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }

    /// <summary>
    /// Loads every plant. Sorting by SQLite's implicit rowid gives the table's storage-key order,
    /// not order by plant_id.
    /// </summary>
    public System.Collections.Generic.List<cap_plant> getAllPlantList()
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        System.Collections.Generic.List<cap_plant> resultList = new System.Collections.Generic.List<cap_plant>();

        try
        {
            string strSql = string.Format("select * from cap_plant order by rowid asc");
            dataReader = m_connection.execQuery(strSql);

            while (dataReader.Read())
            {
                cap_plant data = m_connection.getDataObject<cap_plant>(dataReader);
                resultList.Add(data);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getAllPlantList  fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return resultList;
    }
    /// <summary>
    /// Unlike the other single-row lookups, a missing row gives an empty object rather than null.
    /// Null comes back only when the query itself throws.
    /// </summary>
    public cap_plant_evolution getPlantEvolutionInfoById(int plant_id)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        cap_plant_evolution data = null;

        try
        {
            string strSql = string.Format("select * from cap_plant_evolution where src_plant_id={0}", plant_id);
            dataReader = m_connection.execQuery(strSql);

            if (dataReader.Read())
            {
                data = m_connection.getDataObject<cap_plant_evolution>(dataReader);
            }
            else
            { 
                // The default-constructed object lets callers read fields without a null check
                // when the plant has no evolution entry.
                data= new cap_plant_evolution();
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getPlantEvolutionListById " + plant_id + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }

    /// <summary>
    /// Returns all cost rows of one evolution entry. There is no ORDER BY, so the row order is
    /// whatever SQLite returns.
    /// </summary>
    public System.Collections.Generic.List<cap_plant_evolution_cost> getPlantEvolutionCostListById(int plant_evolution_id)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        System.Collections.Generic.List<cap_plant_evolution_cost> resultList = new System.Collections.Generic.List<cap_plant_evolution_cost>();

        try
        {
            string strSql = string.Format("select * from cap_plant_evolution_cost where plant_evolution_id={0}", plant_evolution_id);
            dataReader = m_connection.execQuery(strSql);

            while (dataReader.Read())
            {
                cap_plant_evolution_cost data = m_connection.getDataObject<cap_plant_evolution_cost>(dataReader);
                resultList.Add(data);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getPlantEvolutionListById " + plant_evolution_id + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return resultList;

    }
    /// <summary>
    /// Filters skills on both family and skill_nature. The overload below drops the family filter.
    /// </summary>
    public System.Collections.Generic.List<cap_plant_skill> getPlantSkillByFamilyAndNature(int family, int skill_nature)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        System.Collections.Generic.List<cap_plant_skill> resultList = new System.Collections.Generic.List<cap_plant_skill>();

        try
        {
            string strSql = string.Format("select * from cap_plant_skill where family= {0} and skill_nature={1}", family, skill_nature);
            dataReader = m_connection.execQuery(strSql);
            while (dataReader.Read())
            {
                cap_plant_skill data = m_connection.getDataObject<cap_plant_skill>(dataReader);
                resultList.Add(data);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getPlantSkillByFamily " + family + "," + skill_nature + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return resultList;
    }

    /// <summary>
    /// Same name as the two-argument version but matches on skill_nature alone, so it returns
    /// skills from every family.
    /// </summary>
    public System.Collections.Generic.List<cap_plant_skill> getPlantSkillByFamilyAndNature(int skill_nature)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        System.Collections.Generic.List<cap_plant_skill> resultList = new System.Collections.Generic.List<cap_plant_skill>();

        try
        {
            string strSql = string.Format("select * from cap_plant_skill where skill_nature={0}", skill_nature);
            dataReader = m_connection.execQuery(strSql);
            while (dataReader.Read())
            {
                cap_plant_skill data = m_connection.getDataObject<cap_plant_skill>(dataReader);
                resultList.Add(data);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getPlantSkillByFamily ," + skill_nature + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return resultList;
    }

    /// <summary>
    /// Single skill row keyed by skill_id, or null.
    /// </summary>
    public cap_plant_skill getPlantSkillById(int skill_id)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        cap_plant_skill data = null;

        try
        {
            string strSql = string.Format("select * from cap_plant_skill where skill_id={0}", skill_id);
            dataReader = m_connection.execQuery(strSql);
            if (dataReader.Read())
            {
                data = m_connection.getDataObject<cap_plant_skill>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getPlantSkillById " + skill_id + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }

    /// <summary>
    /// The study row is keyed by skill and level together; a level with no row gives null.
    /// </summary>
    public cap_plant_skill_study getPlantSkillStudyById(int skill_id, int skill_level)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        cap_plant_skill_study data = null;

        try
        {
            string strSql = string.Format("select * from cap_plant_skill_study where skill_id={0} and skill_level={1}", skill_id, skill_level);
            dataReader = m_connection.execQuery(strSql);
            if (dataReader.Read())
            {
                data = m_connection.getDataObject<cap_plant_skill_study>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getPlantById " + skill_id + "," + skill_level + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }

    /// <summary>
    /// Returns the whole quality table with no ordering, as an empty list if the table is empty.
    /// </summary>
    public System.Collections.Generic.List<const_plant_quality> getPlantQuality()
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        System.Collections.Generic.List<const_plant_quality> resultList = new System.Collections.Generic.List<const_plant_quality>();

        try
        {
            string strSql = string.Format("select * from const_plant_quality");
            dataReader = m_connection.execQuery(strSql);

            while (dataReader.Read())
            {
                const_plant_quality data = m_connection.getDataObject<const_plant_quality>(dataReader);
                resultList.Add(data);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getPlantQuality fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return resultList;
    }
    /// <summary>
    /// Looks up one quality row by quality_id, or null when none exists.
    /// </summary>
    public const_plant_quality getPlantQualityByQuality(int id)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        const_plant_quality data = null;

        try
        {
            string strSql = string.Format("select * from const_plant_quality where quality_id ={0}", id);
            dataReader = m_connection.execQuery(strSql);

            if (dataReader.Read())
            {
                data = m_connection.getDataObject<const_plant_quality>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getPlantQualityByQuality fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }

    /// <summary>
    /// Returns unlock cost rows for grid positions in the inclusive range, limited to repo_type 3.
    /// For example, 5 and 8 cover grid_pos 5, 6, 7 and 8; when beginIndex is greater than endIndex,
    /// no row matches and the list is empty.
    /// </summary>
    public System.Collections.Generic.List<cap_repository_unlock> getMaterialWarehouseCost(int beginIndex, int endIndex)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        System.Collections.Generic.List<cap_repository_unlock> resultList = new System.Collections.Generic.List<cap_repository_unlock>();

        try
        {
            // The two sibling methods below run the same query with repo_type fixed at 2 and 1.
            // The rows come back in no specified order.
            string strSql = string.Format("select * from cap_repository_unlock where grid_pos>={0} and grid_pos<={1} and repo_type=3", beginIndex, endIndex);
            dataReader = m_connection.execQuery(strSql);

            while (dataReader.Read())
            {
                cap_repository_unlock data = m_connection.getDataObject<cap_repository_unlock>(dataReader);
                resultList.Add(data);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getMaterialWarehouseCost " + beginIndex + "," + endIndex + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return resultList;
    }

    /// <summary>
    /// Same inclusive grid_pos range query as the previous method, for repo_type 2.
    /// </summary>
    public System.Collections.Generic.List<cap_repository_unlock> getItemWarehouseCost(int beginIndex, int endIndex)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        System.Collections.Generic.List<cap_repository_unlock> resultList = new System.Collections.Generic.List<cap_repository_unlock>();

        try
        {
            string strSql = string.Format("select * from cap_repository_unlock where grid_pos>={0} and grid_pos<={1} and repo_type=2", beginIndex, endIndex);
            dataReader = m_connection.execQuery(strSql);

            while (dataReader.Read())
            {
                cap_repository_unlock data = m_connection.getDataObject<cap_repository_unlock>(dataReader);
                resultList.Add(data);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getMaterialWarehouseCost " + beginIndex + "," + endIndex + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return resultList;
    }

    /// <summary>
    /// Same inclusive grid_pos range query again, for repo_type 1.
    /// </summary>
    public System.Collections.Generic.List<cap_repository_unlock> getPlanthouseCost(int beginIndex, int endIndex)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        System.Collections.Generic.List<cap_repository_unlock> resultList = new System.Collections.Generic.List<cap_repository_unlock>();

        try
        {
            string strSql = string.Format("select * from cap_repository_unlock where grid_pos>={0} and grid_pos<={1} and repo_type=1", beginIndex, endIndex);
            dataReader = m_connection.execQuery(strSql);

            while (dataReader.Read())
            {
                cap_repository_unlock data = m_connection.getDataObject<cap_repository_unlock>(dataReader);
                resultList.Add(data);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getPlanthouseCost " + beginIndex + "," + endIndex + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return resultList;
    }

    /// <summary>
    /// Single row from const_buy_event keyed by its id column, or null.
    /// </summary>
    public const_buy_event getBuyEventById(int event_id)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        const_buy_event data = null;

        try
        {
            string strSql = string.Format("select * from const_buy_event where id={0}", event_id);
            dataReader = m_connection.execQuery(strSql);

            if (dataReader.Read())
            {
                data = m_connection.getDataObject<const_buy_event>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getBuyEventById " + event_id + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }

    /// <summary>
    /// Returns the first array-eye row for the family, or null when the family has none.
    /// </summary>
    public cap_plant_array_eye getArrayByFamilyId(int familyId)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        cap_plant_array_eye data = null;
        try
        {
            string strSql = string.Format("select * from cap_plant_array_eye where family={0}", familyId);
            dataReader = m_connection.execQuery(strSql);

            if (dataReader.Read())
            {
                data = m_connection.getDataObject<cap_plant_array_eye>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getArrayByFamilyId " + familyId + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }
    /// <summary>
    /// Per-plant maximum values keyed by plant_id, or null when the plant has no row.
    /// </summary>
    public const_plant_max_value getPlantMaxValueById(int plantid)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        const_plant_max_value data = null;
        try
        {
            string strSql = string.Format("select * from const_plant_max_value where plant_id={0}", plantid);
            dataReader = m_connection.execQuery(strSql);

            if (dataReader.Read())
            {
                data = m_connection.getDataObject<const_plant_max_value>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getPlantMaxValueById " + plantid + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }
   
    /// <summary>
    /// Returns a task's detail rows of one talk_type, sorted by talk_index so they come back in
    /// talk order.
    /// </summary>
    public System.Collections.Generic.List<task_detail> getTaskDetailById(int task_id, int talk_type)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        System.Collections.Generic.List<task_detail> resultList = new System.Collections.Generic.List<task_detail>();
        try
        {
            string strSql = string.Format("select * from task_detail where task_id={0} and talk_type={1} order by talk_index asc", task_id, talk_type);
            dataReader = m_connection.execQuery(strSql);

            while (dataReader.Read())
            {
                task_detail data = m_connection.getDataObject<task_detail>(dataReader);
                resultList.Add(data);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getTaskDetailById " + task_id + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return resultList;
    }

    /// <summary>
    /// Selects detail rows by the full instance position (group, instance, stage, mode) plus
    /// talk_type, sorted by talk_index. All five values must match.
    /// </summary>
    public System.Collections.Generic.List<task_detail> getTaskDetailByInstanceInfo(int instance_group_id, int instance_id, int stage_id, int instance_mode, int talk_type)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        System.Collections.Generic.List<task_detail> resultList = new System.Collections.Generic.List<task_detail>();

        try
        {
            string strSql = string.Format("select * from task_detail where instance_group_id={0} and instance_id={1} and stage_id={2} and instance_mode={3} and talk_type={4} order by talk_index asc",
                instance_group_id, instance_id, stage_id, instance_mode, talk_type);
            dataReader = m_connection.execQuery(strSql);

            while (dataReader.Read())
            {
                task_detail data = m_connection.getDataObject<task_detail>(dataReader);
                resultList.Add(data);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getTaskDetailByInstanceInfo  fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return resultList;
    }
    /// <summary>
    /// Single level row from cap_player_level, or null for a level with no entry.
    /// </summary>
    public cap_player_level getPlayerLevelInfo(int level)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        cap_player_level data = null;
        try
        {
            string strSql = string.Format("select * from cap_player_level where level={0}", level);
            dataReader = m_connection.execQuery(strSql);

            if (dataReader.Read())
            {
                data = m_connection.getDataObject<cap_player_level>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getPlayerLevelInfo " + level + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }

    /// <summary>
    /// Same level lookup, against the plant experience table.
    /// </summary>
    public cap_plant_exp getPlantLevelInfo(int level)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        cap_plant_exp data = null;
        try
        {
            string strSql = string.Format("select * from cap_plant_exp where level={0}", level);
            dataReader = m_connection.execQuery(strSql);

            if (dataReader.Read())
            {
                data = m_connection.getDataObject<cap_plant_exp>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getPlantLevelInfo " + level + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }

    /// <summary>
    /// Same level lookup, against the gold ore level table.
    /// </summary>
    public cap_gold_ore_level getGoldOreLevel(int level)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        cap_gold_ore_level data = null;
        try
        {
            string strSql = string.Format("select * from cap_gold_ore_level where level={0}", level);
            dataReader = m_connection.execQuery(strSql);

            if (dataReader.Read())
            {
                data = m_connection.getDataObject<cap_gold_ore_level>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getGoldOreLevel " + level + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }

    /// <summary>
    /// Returns every row of the roadmap that contains the plant, not only the plant's own row.
    /// </summary>
    public System.Collections.Generic.List<evolution_roadmap> getPlantEvalRoadmap(int plant_id)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        System.Collections.Generic.List<evolution_roadmap> resultList = new System.Collections.Generic.List<evolution_roadmap>();
        try
        {
            // The subquery finds the plant's roadmap_id, and the outer query returns all rows with
            // that id sorted by roadmap_index. Example: if plant 12 sits in roadmap 4, all
            // roadmap-4 rows come back, including plant 12's. If the plant has no row, the
            // subquery yields NULL, nothing equals NULL, and the list is empty.
            string strSql = string.Format("select * from evolution_roadmap where roadmap_id = (select roadmap_id from evolution_roadmap where plant_id={0}) order by roadmap_index asc", plant_id);
            dataReader = m_connection.execQuery(strSql);

            while (dataReader.Read())
            {
                evolution_roadmap data = m_connection.getDataObject<evolution_roadmap>(dataReader);
                resultList.Add(data);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getPlantEvalRoadmap " + plant_id + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return resultList;
    }

    /// <summary>
    /// Same two-step roadmap lookup as the plant version, against material_roadmap and keyed by
    /// material_id.
    /// </summary>
    public System.Collections.Generic.List<material_roadmap> getMaterialRoadmap(int material_id)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        System.Collections.Generic.List<material_roadmap> resultList = new System.Collections.Generic.List<material_roadmap>();
        try
        {
            string strSql = string.Format("select * from material_roadmap where roadmap_id = (select roadmap_id from material_roadmap where material_id={0}) order by roadmap_index asc", material_id);
            dataReader = m_connection.execQuery(strSql);

            while (dataReader.Read())
            {
                material_roadmap data = m_connection.getDataObject<material_roadmap>(dataReader);
                resultList.Add(data);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getMaterialRoadmap " + material_id + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return resultList;
    }

    /// <summary>
    /// Effect row for a skill at a given level; both keys must match, otherwise null.
    /// </summary>
    public cap_plant_skill_affect getPlantSkillDesc(int skillId, int level)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        cap_plant_skill_affect data = null;

        try
        {
            string strSql = string.Format("select * from cap_plant_skill_affect where skill_id={0} and skill_level={1}", skillId, level);
            dataReader = m_connection.execQuery(strSql);

            if (dataReader.Read())
            {
                data = m_connection.getDataObject<cap_plant_skill_affect>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("cap_plant_skill_affect " + skillId + level + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;

    }
    /// <summary>
    /// Returns all const_guide rows for one guide id and step, with no ordering applied.
    /// </summary>
    public System.Collections.Generic.List<const_guide> getGuildByGuildIdAndStep(int guildId,int step)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        System.Collections.Generic.List < const_guide> resultList = new System.Collections.Generic.List<const_guide>();
        try
        {
            string strSql = string.Format("select * from const_guide where guide_id={0} and step={1}",guildId,step);
            dataReader = m_connection.execQuery(strSql);

            while (dataReader.Read())
            {
                const_guide data = m_connection.getDataObject<const_guide>(dataReader);
                resultList.Add(data);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getGuildByGuildIdAndStep " + guildId +step + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return resultList;
    }
    /// <summary>
    /// The only lookup with a string key. The scense value is placed inside a quoted SQL literal,
    /// so it has to be escaped first.
    /// </summary>
    public const_task_dialogGuide getGuildIdByLevelAndScense(int taskId,string scense)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        const_task_dialogGuide data = null;

        try
        {
            // Doubling each single quote keeps it inside the literal; for example, a'b becomes
            // 'a''b' in the SQL. A null argument is formatted as an empty string, so the query
            // then matches scense = ''.
            string safeScense = scense == null ? null : scense.Replace("'", "''");
            string strSql = string.Format("select * from const_task_dialogGuide where task_id={0} and scense='{1}'", taskId, safeScense);
            dataReader = m_connection.execQuery(strSql);

            if (dataReader.Read())
            {
                data = m_connection.getDataObject<const_task_dialogGuide>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getGuildByGuildIdAndStep " + taskId + scense + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;

    }

    /// <summary>
    /// Single const_task_guide row for a task, or null.
    /// </summary>
    public const_task_guide getGuildIdByTaskId(int taskId)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        const_task_guide data = null;

        try
        {
            string strSql = string.Format("select * from const_task_guide where task_id={0}", taskId);
            dataReader = m_connection.execQuery(strSql);

            if (dataReader.Read())
            {
                data = m_connection.getDataObject<const_task_guide>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getGuildIdByTaskId " + taskId + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;

    }

    /// <summary>
    /// Dialog rows are keyed by dialog id and step; both must match.
    /// </summary>
    public const_guide_dialog getDialogInfoByDialogId(int dialogId, int step)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        const_guide_dialog data = null;

        try
        {
            string strSql = string.Format("select * from const_guide_dialog where dialog_id={0} and step={1}", dialogId, step);
            dataReader = m_connection.execQuery(strSql);

            if (dataReader.Read())
            {
                data = m_connection.getDataObject<const_guide_dialog>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getDialogInfoByDialogId " + dialogId + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }
    /// <summary>
    /// The maximum aptitude is not keyed by plant directly. The join finds the plant's
    /// plant_process and returns the first aptitude row with that same process value.
    /// </summary>
    public const_plant_max_aptitude getPlantMaxAptitude(int plantId)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        const_plant_max_aptitude data = null;

        try
        {
            string strSql = string.Format("select t1.* from const_plant_max_aptitude t1,cap_plant t2 where t1.plant_process = t2.plant_process and t2.plant_id = {0}", plantId);
            dataReader = m_connection.execQuery(strSql);

            if (dataReader.Read())
            {
                data = m_connection.getDataObject<const_plant_max_aptitude>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getPlantMaxAptitude " + plantId + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }

    /// <summary>
    /// Single guide step row keyed by guideStepId, or null.
    /// </summary>
    public const_guide_step getGuideStepInfoByGuideStepId(int guideStepId)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        const_guide_step data = null;
        try
        {
            string strSql = string.Format("select * from const_guide_step where guideStepId={0}", guideStepId);
            dataReader = m_connection.execQuery(strSql);

            if (dataReader.Read())
            {
                data = m_connection.getDataObject<const_guide_step>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getGuideStepInfoByGuideStepId " + guideStepId + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }

    /// <summary>
    /// Returns the function_limit row for a function id, or null when the function has none.
    /// </summary>
    public function_limit getLimitInfoByFunctionId(int id)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        function_limit data = null;
        try
        {
            string strSql = string.Format("select * from function_limit where function_id={0}", id);
            dataReader = m_connection.execQuery(strSql);

            if (dataReader.Read())
            {
                data = m_connection.getDataObject<function_limit>(dataReader);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getLimitInfoByFeatureId " + id + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return data;
    }

    /// <summary>
    /// Picks the row with the highest stage among all rows whose level is at or below the given
    /// level. Returns null when no row qualifies.
    /// </summary>
    public const_res_stage getResStageByLevel(int level)
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        const_res_stage data = null;
        const_res_stage dataMax = null;
        try
        {
            // Example: rows (level 1, stage 1), (level 10, stage 2) and (level 20, stage 3) with
            // level 15 leave the first two rows, and stage 2 is returned.
            string strSql = string.Format("select * from const_res_stage where level<={0}", level);
            dataReader = m_connection.execQuery(strSql);

            while (dataReader.Read())
            {
                data = m_connection.getDataObject<const_res_stage>(dataReader);
                // The first row read seeds the running maximum, so later rows only need to be
                // compared against it.
                if (null == dataMax)
                {
                    dataMax = data;
                }
                else
                {
                    // Strict greater-than keeps the earliest row read when two rows have the same
                    // stage.
                    if (data.stage > dataMax.stage)
                    {
                        dataMax = data;
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            // A failure part-way through still returns the best row found up to that point,
            // because dataMax is returned after the catch.
            UnityEngine.Debug.Log("getLimitInfoByFunctionId " + level + " fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return dataMax;
    }

    /// <summary>
    /// Reads the tip_content table, sorted by tip_id, into tips objects.
    /// </summary>
    public System.Collections.Generic.List<tips> getFunctionTips()
    {
        Mono.Data.Sqlite.SqliteDataReader dataReader = null;
        System.Collections.Generic.List<tips> resultList = new System.Collections.Generic.List<tips>();
        try
        {
            string strSql = string.Format("select * from tip_content order by tip_id asc");
            dataReader = m_connection.execQuery(strSql);

            while (dataReader.Read())
            {
                tips data = m_connection.getDataObject<tips>(dataReader);
                resultList.Add(data);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.Log("getFunctionTips fail: " + ex.Message);
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
            }
        }
        return resultList;
    }

    /// <summary>
    /// Shared instance: created by getInstance and cleared by destroy.
    /// </summary>
    private static PersistenceGameData m_instance = null;

    /// <summary>
    /// The single connection used by every query method. It is opened in the constructor and closed
    /// only by the finalizer.
    /// </summary>
    private TaltaNex.Database.JRDB_SQLiteConnection m_connection;
}
