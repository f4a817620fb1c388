public static class GameUtils
{
	/// <summary>
	/// Scene names stored in GameManager.currentScene. Each level view writes its own in Start,
	/// and ApplicatorListener switches on them.
	/// </summary>
	public const string CURRENTSCENE_PREPARATIONVIEW = "PreparationView";
	public const string CURRENTSCENE_CLINICVIEW = "ClinicView";
	public const string CURRENTSCENE_BOYDRESSUPVIEW = "BoyDressUpView";
	public const string CURRENTSCENE_GIRLDRESSUPVIEW = "GirlDressUpView";
	public const string CURRENTSCENE_LASERTREATMENTVIEW = "LaserTreatmentView";
	public const string CURRENTSCENE_MAKEUPVIEW = "MakeupView";
	public const int DRESSUPVIEW_ITEMS = 5;
}

/// <summary>
/// Its only member has value 0, the default of any Publisher field.
/// </summary>
public enum Publisher
{
	GALLARO,
}

public enum BannerPostion
{
	Top,
	Bottom
}

/// <summary>
/// Contains enum values of all scenes
/// </summary>
public enum GameScene
{

	// NOTE: Make sure that you add SceneManager.LoadScene("your scene") code inside switch block
	// in NavigationManager.cs class

	GDPR,
	MAINMENU,
	LEVELSELECTION,
	PREPARATION,
	CLINIC,
	BOYDRESSUP,
	GIRLDRESSUP,
	LASERTREATMENT,
	MAKEUP,
	DRESSUP,
  DATENIGHT
}
