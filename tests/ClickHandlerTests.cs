/*
 * Sends the mouse-up message to a handler's object and counts one ONClick; the attribute below
 * runs tests one at a time, since they share PlayerPrefs, Console and Engine.
 */
using TapsellPlusSDK;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ClickHandlerTests
{
    [Fact]
    public void MouseUpOnItsObjectRaisesONClick()
    {
        var handlerObject = new GameObject("handler");
        int clicks = 0;
        handlerObject.AddComponent<ClickHandler>().ONClick += () => clicks++;
        handlerObject.SendMessage("OnMouseUpAsButton");
        Assert.Equal(1, clicks);
    }
}
