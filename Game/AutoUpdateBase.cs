/// <summary>
/// Base for data holders that carry a refresh state. New holders start DIRTY; setDataState writes
/// the state under m_stateLock, while getDataStat reads it without the lock.
/// </summary>
public class AutoUpdateBase
{
    protected DataConfig.DATA_STATE data_state;
    protected object m_stateLock = new object();

    public AutoUpdateBase()
    {
        data_state = DataConfig.DATA_STATE.DIRTY;
    }

    public DataConfig.DATA_STATE getDataStat()
    {
        return data_state;
    }

    public void setDataState(DataConfig.DATA_STATE state)
    {
        lock (m_stateLock)
        {
            data_state = state;
        }
    }
}
