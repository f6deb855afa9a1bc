using Photon.Pun;
using UnityEngine;
using Xunit;

public class NetworkedWallTests : World
{
    [Fact]
    public void AnEntrySetsBothWallsOnTheRpcAndDisablesTheTrigger()
    {
        Zone1_Trigger10_G trigger = null;
        Collider player = null;
        Host.Build(() =>
        {
            trigger = New<Zone1_Trigger10_G>();
            Add<BoxCollider>(trigger.gameObject);
            trigger.PV = Add<PhotonView>(trigger.gameObject);
            trigger.audiosource = Add<AudioSource>(trigger.gameObject);
            Set(trigger, "animator1", New<Animator>("wall1"));
            Set(trigger, "animator2", New<Animator>("wall2"));
            player = Add<BoxCollider>(Obj("player", tag: "Player"));
        });
        PhotonNetwork.OfflineMode = true;
        Host.Frame();

        Host.Enter(trigger.GetComponent<BoxCollider>(), player);

        foreach (string wall in new[] { "animator1", "animator2" })
        {
            Animator animator = Get<Animator>(trigger, wall);
            Assert.True(animator.GetBool("A_Wall_Up") && animator.GetBool("A_Wall_Down"));
        }
        Assert.False(trigger.GetComponent<BoxCollider>().enabled);
        Assert.True(trigger.audiosource.isPlaying);
    }
}
