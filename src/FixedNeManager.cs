/*
 * Lazily created holder for the FixedNe config: construction loads the config from local storage
 * and keeps its FixedNeAttr array in attrList. The constructor is public, so each direct new loads
 * it again.
 */
using Schemas;

public class FixedNeManager
{
    private static FixedNeManager _instance;
    public Schemas.FixedNeConfigFixedNeAttr[] attrList;

    public FixedNeManager()
    {
        init();
    }

    public static FixedNeManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new FixedNeManager();
            }
            return _instance;
        }
    }

    private void init()
    {
        FixedNeConfig.loadFromLocal();
        attrList = FixedNeConfig.config.FixedNeAttr;
    }
}
