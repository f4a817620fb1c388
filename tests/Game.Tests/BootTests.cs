using System.IO;
using UnityEngine;
using Xunit;

public class BootTests : Play
{
	[Fact]
	public void BootLoadsTheCataloguesAndSavesFirstProgress()
	{
		Host.Start();
		GameManager manager = GameManager.instance;
		foreach (System.Collections.ArrayList list in new[] { manager.makeupLipsDataList, manager.makeupLipstickDataList, manager.cheekShadeDataList,
			manager.eyeShadeDataList, manager.eyelensDataList, manager.dressesDataList, manager.hairsDataList, manager.earringsDataList,
			manager.necklaceDataList, manager.shoesDataList })
		{
			Assert.Equal(8, list.Count);
		}
		Assert.Equal(3, manager.backgroundsDataList.Count);
		Assert.Equal("unlockedlevels=1", File.ReadAllText(prefsFile).Trim());
		NoErrors();
	}
}
