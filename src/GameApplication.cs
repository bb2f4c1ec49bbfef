/// <summary>
/// The game's one application object, made on first use.
/// </summary>
public class GameApplication : YHApplicationImp
{
    private static GameApplication sInstance = null;

    public static GameApplication Instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new GameApplication();
            }
            return sInstance;
        }
    }

    private GameApplication()
    {
        IapProdcuts = new IapProduct[] { new IapProduct { productId = "noads" } };
    }
}
