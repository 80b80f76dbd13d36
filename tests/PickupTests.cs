/*
 * Checks how collectables are picked up in mission one, using the game's own commands and the
 * lines collected in Host.Output. A key tapped from too far away, or from outside the middle of
 * the screen, is ignored. A near tap takes the key once, and tapping a chest shows its key. Each
 * test begins with Play.Mission(1), which resets the host and the preferences, so no state carries
 * between tests.
 */
using UnityEngine;
using Xunit;

public class PickupTests
{
    [Fact]
    public void AKeyIsPickedOnlyFromWithinThreeUnitsAndOnlyOnce()
    {
        Play.Mission(1);
        Commands.Run("tap Key");
        Assert.False(Play.Printed("[sound] collection"));
        // The walk to (1.5, 4.5) brings the key within reach. The second tap shows the key cannot
        // be collected twice, so exactly one collection sound is printed.
        Commands.Run("walk 1.5 4.5");
        Commands.Run("tap Key");
        Commands.Run("tap Key");
        Assert.Equal(1, Play.Count("[sound] collection"));
        Assert.True(Object.FindObjectOfType<Inventory>().CheckKeyFromInventory(1));
        Assert.Equal("Take the key to the garden gate.", Play.Hint);
        Host.Run(1.6f);
        Assert.False(Play.Shown("Key"));
        Assert.Equal("GateCheckPoint", Play.Get<Arrow>("Arrow").target.name);
    }

    [Fact]
    public void ATapOutsideTheMiddleHalfOfTheScreenPicksNothing()
    {
        Play.Mission(1);
        Play.PlayerAt(-0.5f, 6.5f);
        Commands.Run("tap Key");
        Assert.False(Play.Printed("[sound] collection"));
        // The tap's log line carries its screen position. Splitting on '(' and ',' gives the x
        // value, which must lie beyond three quarters of the screen width.
        Assert.True(Host.Output.Exists(l => l.StartsWith("[tap] Key at (") && float.Parse(l.Split('(', ',')[1]) > Screen.width * 0.75f));
    }

    [Fact]
    public void OpeningAChestShowsItsKeyAndPlaysItsAnimation()
    {
        Play.Mission(1);
        GameObject chest = Scenes.Obj("Chest", null, new Vector3(-1, 0.5f, 2), tag: Constant.TAG.COLLECTABLE);
        chest.layer = Scenes.InteractableLayer;
        chest.AddComponent<BoxCollider>();
        OpenChest open = chest.AddComponent<OpenChest>();
        Animator anim = chest.AddComponent<Animator>();
        anim.enabled = false;
        Scenes.Set(open, "chestAnim", anim);
        Scenes.Set(open, "key", Play.Thing("ChestKey"));
        // One frame lets the chest's new components start before the tap reaches them.
        Host.Step();
        Commands.Run("tap Chest");
        Assert.True(Play.Shown("ChestKey"));
        Assert.True(anim.enabled);
        Assert.False(chest.GetComponent<Collider>().enabled);
    }
}
