namespace ChartboostSDK
{

    /// <summary>
    /// Handle a Chartboost click error. Chartboost provides a number of different errors
    /// that describe errors related to handling a click.
    /// </summary>
	public enum CBClickError
	{
		/// <summary>
		/// The Chartboost SDK was unable to parse the uri
		/// </summary>
		UriInvalid = 0,
		
		/// <summary>
		/// The Chartboost SDK doesn’t recognize the URI scheme
		/// </summary>
		UriUnrecognized = 1,
		
		/// <summary>
		/// The ad asked for age gate confirmation and the user failed to confirm successfully
		/// </summary>
		AgeGateFailure = 2,
		
		/// <summary>
		/// Some unexpected error in the Chartboost SDK
		/// </summary>
		Internal = 3,
	}
    /// <summary>
    // See https://answers.chartboost.com/en-us/child_article/unity_sdk#extras
    /// levelType varies per integration and can be the following values:
    ///  - Highest level user has reached in your game (integer)
    ///  - Current player area, ie Dungeon 3 (string)
    ///  - Player character level (integer)
    ///  - "Other" sequential progression (string/integer will be converted to string)
    ///  - "Other" non-sequential progression (string/integer, will be converted to string)
    /// </summary>
	public enum CBLevelType : int {
		/// <summary>
		/// Values are explicit and start at 1, so a default CBLevelType of 0 matches no member.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA = 2,
		CHARACTER_LEVEL = 3,
		OTHER_SEQUENTIAL = 4,
		OTHER_NONSEQUENTIAL = 5,
	}
	
	/// <summary>
	/// Behavior when dealing with the iOS 7+ full screen experience.  Ignore simply ignores it, RespectButtons will make us show the UIStatusBar but we also reposition our buttons
	/// Respect will show the toolbar and make our buttons badly overlap it.  The CBAdUnity subclass respects system UI.
	/// </summary>
	public enum CBStatusBarBehavior  {
		/// <summary>
		/// Ignore has value 0, so an unset behavior ignores the status bar.
		/// </summary>
		Ignore,
		RespectButtons,
		Respect
	}

}
