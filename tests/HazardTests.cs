/*
 * One test per hazard scene. Each test starts the level, triggers a contact or taps to start the
 * game, then checks the hazard just before and just after a timing boundary, at about 0.1 s either
 * side. Each check reads animator parameters, activation, scale, rotation or a static flag. Since
 * Wait rounds seconds to whole frames, Wait(0.2f) is 12 frames and Wait(0.05f) is 3.
 */
using UnityEngine;
using Xunit;

public class HazardTests
{
    /// <summary>
    /// On contact the parameter jumps into 1–2. It stays nonzero until seconds - 0.1 and is 0 by
    /// seconds + 0.1. For the HammerHead row that is 2.9 s (174 frames) and 3.1 s.
    /// </summary>
    [Theory]
    [InlineData(5, "Diglett", "DiglettBody", "MoveDiglett", 2)]
    [InlineData(6, "Golem", "GolemBody", "Hit", 2)]
    [InlineData(7, "HammerHead", "HammerHeadBody", "Head", 3)]
    public void APlayerContactMovesTheMonsterForAWhile(int level, string monster, string body, string parameter, float seconds)
    {
        Game.Start(level);
        Game.Send(monster, "OnTriggerEnter2D", "Player");
        Animator animator = Game.Get<Animator>(body);
        Assert.InRange(animator.parameters[parameter], 1, 2);
        Game.Wait(seconds - 0.1f);
        Assert.NotEqual(0, animator.parameters[parameter]);
        Game.Wait(0.2f);
        Assert.Equal(0, animator.parameters[parameter]);
    }

    [Fact]
    public void TheLevelFadesInAndRotatorsTurnOnceTheGameStarts()
    {
        // Before a tap, the level setup stays at scale zero and the arm does not turn. Five
        // seconds after the tap, the scale is one and both rotators have turned.
        Game.Start(2);
        Transform levelSetup = Game.Find("LevelSetup").transform;
        Game.Wait(0.5f);
        Assert.True(levelSetup.localScale == Vector3.zero);
        Assert.Equal(0, Game.Find("ArmMonster").transform.localRotation.z);
        Game.Tap();
        Game.Wait(5);
        Assert.True(levelSetup.localScale == Vector3.one);
        Assert.NotEqual(0, Game.Find("ArmMonster").transform.localRotation.z);
        Assert.NotEqual(0, Game.Find("ExtraRotator").transform.localRotation.z);
    }

    [Fact]
    public void TheEyeWakesWithTheGameAndFollowsThePlayer()
    {
        Game.Start(3);
        Game.Wait(0.1f);
        // The eye's StartAnimation trigger fires only once the game starts, and the eye's up
        // vector then points at the player.
        Assert.False(Game.Get<Animator>("EyeMonster").triggers.ContainsKey("StartAnimation"));
        Game.Tap();
        Game.Wait(0.1f);
        Assert.True(Game.Get<Animator>("EyeMonster").triggers.ContainsKey("StartAnimation"));
        Transform eye = Game.Find("Eye").transform;
        Vector3 toPlayer = Game.Find("Player").transform.position - eye.position;
        toPlayer.Normalize();
        Assert.True(toPlayer == eye.up);
    }

    [Fact]
    public void TheLeechJumpsAtEachContact()
    {
        Game.Start(4);
        // Each contact moves the leech body: it sits at y -2.4 after the first contact and at -1.2
        // after the second.
        Game.Send("Leech", "OnTriggerEnter2D", "Player");
        Game.Wait(2);
        Assert.Equal(-2.4f, Game.Find("LeechBody").transform.localPosition.y, 2);
        Game.Send("Leech", "OnTriggerEnter2D", "Player");
        Game.Wait(2);
        Assert.Equal(-1.2f, Game.Find("LeechBody").transform.localPosition.y, 2);
    }

    [Fact]
    public void TheMummyFollowsThePlayersSideAfterItsOffset()
    {
        Game.Start(8);
        Game.Tap();
        // The mummy holder reaches 1.2 within 0.25 s and 2.4 by 2.25 s.
        Game.Wait(0.25f);
        Assert.Equal(1.2f, Game.Find("MummyHolder").transform.localPosition.y, 2);
        Game.Wait(2);
        Assert.Equal(2.4f, Game.Find("MummyHolder").transform.localPosition.y, 2);
    }

    [Fact]
    public void TheGrimReaperAppearsAndFiresBulletsThatVanish()
    {
        Game.Start(9);
        Game.Tap();
        // The reaper is still at scale zero at 2.9 s and past half size by 5.4 s, when it fires. A
        // bullet hitting the player ends the game, and no bullet is left 4 s later.
        Game.Wait(2.9f);
        Assert.True(Game.Find("Reaper").transform.localScale == Vector3.zero);
        Game.Wait(2.5f);
        Assert.True(Game.Find("Reaper").transform.localScale.x > 0.5f);
        Assert.True(Game.Get<Animator>("Reaper").triggers.ContainsKey("Fire"));
        Assert.NotNull(Game.Find("Bullet(Clone)"));
        Game.Send("Player", "OnTriggerEnter2D", "Bullet(Clone)");
        Assert.True(PlayerController.isGameOver);
        Game.Wait(4);
        Assert.Null(Game.Find("Bullet(Clone)"));
    }

    [Fact]
    public void TheMissileComesAfterItsIndicatorAndBlowsUpInTheCentre()
    {
        Game.Start(10);
        Game.Tap();
        // The missile is inactive at 1.9 s and active by 2.1 s. Its arrival hides the indicator,
        // and hitting the setup collider prints a shake of magnitude 4, plays the explosion and
        // removes the missile within 3 frames.
        Game.Wait(1.9f);
        Assert.False(Game.Find("Missile").activeSelf);
        Game.Wait(0.2f);
        Assert.True(Game.Find("Missile").activeSelf);
        Game.Send("MissileIndicator", "OnTriggerEnter2D", "Missile");
        Assert.False(Game.Find("MissileIndicator").activeSelf);
        Game.Send("Missile", "OnTriggerEnter2D", "MissileSetupCollider");
        Assert.True(Game.Printed("camera shake 4"));
        Assert.True(Game.Get<ParticleSystem>("MissileExplosion").isPlaying);
        Game.Wait(0.05f);
        Assert.Null(Game.Find("Missile"));
    }

    [Fact]
    public void ThisWayAndKeyPReverseTheRotation()
    {
        Game.Start(11);
        Rotator rotator = Game.Get<Rotator>("Rotator");
        // ThisWay makes all three speeds negative. The P key is read during a frame, so 3 frames
        // pass before its flip back to positive is checked.
        Game.Send("ThisWay", "OnTriggerEnter2D", "Player");
        Assert.Equal(-2.2f, rotator.playerRotSpeed, 3);
        Assert.Equal(-1, rotator.setupRotSpeed);
        Assert.Equal(-300, Game.Get<GameController>("GameController").playerRotationSpeed);
        Host.PressKey(KeyCode.P);
        Game.Wait(0.05f);
        Assert.Equal(2.2f, rotator.playerRotSpeed, 3);
        Assert.Equal(300, Game.Get<GameController>("GameController").playerRotationSpeed);
    }

    [Fact]
    public void TheWormholeSwapsTheEnemies()
    {
        Game.Start(12);
        Game.Send("Wormhole", "OnTriggerEnter2D", "Player");
        // The previous enemy is still shown at 1.5 s and swapped out by 1.7 s. By 3.2 s the next
        // enemy has grown to scale 1 and the wormhole is hidden.
        Game.Wait(1.5f);
        Assert.True(Game.Find("PreviousEnemy").activeSelf);
        Game.Wait(0.2f);
        Assert.False(Game.Find("PreviousEnemy").activeSelf);
        Assert.True(Game.Find("NextEnemy").activeSelf);
        Game.Wait(1.5f);
        Assert.Equal(1, Game.Find("NextEnemy").transform.localScale.x, 2);
        Assert.False(Game.Find("Wormhole").activeSelf);
    }

    [Fact]
    public void TheSwitcheroosFlipOnce()
    {
        Game.Start(13);
        Game.Tap();
        // The flip happens between 4.9 s and 5.1 s. The handler then disables itself, so it flips
        // only once.
        Game.Wait(4.9f);
        Assert.True(Game.Find("FirstSwitcheroo").activeSelf);
        Game.Wait(0.2f);
        Assert.False(Game.Find("FirstSwitcheroo").activeSelf);
        Assert.True(Game.Find("SecondSwitcheroo").activeSelf);
        Assert.False(Game.Get<DoubleSwitcherooHandler>("DoubleSwitcheroo").enabled);
    }

    [Fact]
    public void TheTrackSwitchMovesThePlayerToTheNextTrack()
    {
        Game.Start(14);
        // Both shadows start with the same sprite. On contact, time drops to 0.1 and the enemy
        // colliders swap. Normal speed is back by 1.3 s, and after 5 more seconds the camera
        // holder is at y -4.5 with the next track fully opaque.
        Assert.Equal(Game.Get<SpriteRenderer>("TrackShadow").sprite, Game.Get<SpriteRenderer>("NextTrackShadow").sprite);
        Game.Tap();
        Game.Send("TrackSwitch", "OnTriggerEnter2D", "Player");
        Assert.True(Game.Printed("sound: Switcheroo"));
        Assert.Equal(0.1f, Time.timeScale);
        Assert.False(Game.Get<Collider2D>("Enemy").enabled);
        Assert.True(Game.Get<Collider2D>("NextTrackEnemy").enabled);
        Game.Wait(1.3f);
        Assert.Equal(1, Time.timeScale);
        Game.Wait(5);
        Assert.Equal(-4.5f, Game.Find("CameraHolder").transform.position.y, 2);
        Assert.Equal(1, Game.Get<SpriteRenderer>("NextTrack").color.a, 2);
    }

    [Fact]
    public void AnObjectComesLaterAndTheCentrePieceEventsPlay()
    {
        Game.Start(15);
        Game.Tap();
        Game.Wait(2.9f);
        // The late enemy appears between 2.9 s and 3.1 s, and its starter component then disables
        // itself.
        Assert.False(Game.Find("LateEnemy").activeSelf);
        Game.Wait(0.2f);
        Assert.True(Game.Find("LateEnemy").activeSelf);
        Assert.False(Game.Get<StartGameObjectAfterSometime>("StartAfterSomeTime").enabled);

        Game.Send("CentrePiece", "PlayCentrePieceSOund");
        Assert.True(Game.Printed("sound: CentrePieceSound"));
        Game.Send("CentrePiece", "ShakeCamera");
        Game.Wait(0.1f);
        // The shaker stub moves the camera while a shake lasts. Each frame it first takes back the
        // last offset and drops shakes past fadeIn + fadeOut, so by 1.2 s the camera is back at
        // (0, 0, -10).
        Assert.True(Game.Find("MainCamera").transform.localPosition != new Vector3(0, 0, -10));
        Game.Wait(1.1f);
        Assert.True(Game.Find("MainCamera").transform.localPosition == new Vector3(0, 0, -10));
    }
}
