/// <summary>
/// Lazily created singleton hub for refresh notifications: listeners subscribe to any of five
/// parameterless events, and each matching Refresh method invokes its event's subscribers. Refresh
/// fires all five in a fixed order: local money, common money, exp, level, then treasure chest
/// round count.
/// </summary>
public class DataRefresher
{
    private static DataRefresher _instance; 
    public static DataRefresher Instance
    {
        get
        {
            // Built on the first read of Instance, then the same object is returned on every later
            // read.
            return _instance ?? (_instance = new DataRefresher());
        }
    }

    public event RefreshMethod RefreshLocalMoneyHandler;
    public event RefreshMethod RefreshCommonMoneyHandler;
    public event RefreshMethod RefreshExpHandler;
    public event RefreshMethod RefreshLevelHandler;
    public event RefreshMethod RefreshTreasureChestRoundCountHandler;
    
    public void RefreshLocalMoney()
    {
        // An event with no subscribers is null, and invoking it would throw
        // NullReferenceException, so each Refresh method returns silently instead.
        if (RefreshLocalMoneyHandler == null)
        {
            return;
        }
        RefreshLocalMoneyHandler();
    }

    public void RefreshCommonMoney()
    {
        if (RefreshCommonMoneyHandler == null)
        {
            return;
        }
        RefreshCommonMoneyHandler();
    }

    public void RefreshExp()
    {
        if (RefreshExpHandler == null)
        {
            return;
        }
        RefreshExpHandler();
    }

    public void RefreshLevel()
    {
        if (RefreshLevelHandler == null)
        {
            return;
        }
        RefreshLevelHandler();
    }

    public void RefreshTreasureChestRoundCount()
    {
        if (RefreshTreasureChestRoundCountHandler == null)
        {
            return;
        }
        RefreshTreasureChestRoundCountHandler();
    }

    public void Refresh()
    {
        RefreshLocalMoney();
        RefreshCommonMoney();
        RefreshExp();
        RefreshLevel();
        RefreshTreasureChestRoundCount();
    }
    public delegate void RefreshMethod();
}
