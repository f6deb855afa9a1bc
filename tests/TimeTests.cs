using TMPro;
using UnityEngine;
using Xunit;

public class TimeBonusTests : World
{
    [Fact]
    public void BlueSecondsAddsTwentySecondsToBothClocksOnce()
    {
        Blue_Seconds pickup = null;
        Collider player = null;
        Host.Build(() =>
        {
            pickup = New<Blue_Seconds>();
            Add<SphereCollider>(pickup.gameObject);
            pickup.audiosource = Add<AudioSource>(pickup.gameObject);
            pickup.gameobject = Obj("visual", pickup.gameObject);
            pickup._text = New<TextMeshProUGUI>("text");
            player = Add<BoxCollider>(Obj("player", tag: "Player"));
        });
        Host.Frame();
        float stats = PlayerStats.secondsLeft1, end = EndGame.secondsLeft1;

        Host.Enter(pickup.GetComponent<SphereCollider>(), player);
        Host.Enter(pickup.GetComponent<SphereCollider>(), player);

        Assert.Equal(stats + 20, PlayerStats.secondsLeft1);
        Assert.Equal(end + 20, EndGame.secondsLeft1);
        Assert.False(pickup.gameobject.activeSelf);
        Assert.Equal("+20 seconds", pickup._text.text);
        Host.Run(4.02f);
        Assert.Equal("", pickup._text.text);
        Assert.False(pickup._text.enabled);
    }
}
