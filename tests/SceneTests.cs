using UnityEngine;
using Xunit;

[Collection("Game")]
public class SceneTests
{
    [Fact]
    public void PopupShowsUnderUiRootAndCloseRunsOnClose()
    {
        GuiBasePrefabs gui = TestScene.Ui();
        TestScene.Popup<PickAFriendPopup>();
        bool closed = false;

        IngamePopup popup = PrefabLibrary.GetPreloadedPopup(typeof(PickAFriendPopup));
        popup.onClose = () => closed = true;
        popup.StartAnimation();

        Assert.Same(gui.uiRoot2D.transform, popup.transform.parent);
        Assert.True(IngamePopup.PopupsShown());
        popup.Close();
        Assert.True(closed);
        Assert.False(IngamePopup.PopupsShown());
        Assert.True(popup == null);
    }
}
