/*
 * Checks the menu's horse pages: lock icons against the unlocked counts, the arrow buttons that
 * step the horse row, the swipe carousel of icons and the horse animations on the menu. Each test
 * launches from Splash, acts by taps, drags and timed runs, and reads positions, active flags and
 * clip names.
 */
using UnityEngine;
using Xunit;

public class HorseTests : GameTest
{
	static SwipeHandler Swipe { get { return SwipeHandler.SharedInstance; } }

	[Fact]
	public void Locks_hide_as_horses_and_themes_unlock()
	{
		PlayerPrefs.SetInt("UnlockedHorses", 3);
		PlayerPrefs.SetInt("UnlockedThemes", 3);
		Launch();
		Assert.False(Active("Lock2"));
		Assert.False(Active("Lock3"));
		Assert.True(Active("Lock4"));
		Assert.True(Active("Lock5"));
		Assert.False(Active("LockForest"));
		Assert.False(Active("LockCity"));
	}

	[Fact]
	public void The_arrows_move_the_horses_by_15_and_a_drag_pages_the_icons()
	{
		Launch();
		Tap("RArrow");
		Engine.Run(2);
		// One right tap moves the row from 0 to -15; the two-second run gives that move time to
		// finish before it is read.
		Assert.Equal(-15, Position("Horses").x);
		Tap("LArrow");
		Engine.Run(2);
		Assert.Equal(0, Position("Horses").x);
		Engine.Drag(new Vector2(900, 300), new Vector2(500, 300));
		Assert.True(Position("HorseIcon2").x < 57.5f);
		Engine.Run(1);
		Assert.Equal(1, Swipe.currentValue);
		Assert.Equal(0, Position("HorseIcon2").x);
		// Turning the carousel off and on again is expected to reset its smooth page value to 0.
		Find("HorseCarousel").SetActive(false);
		Find("HorseCarousel").SetActive(true);
		Assert.Equal(0, Swipe.smoothValue);
	}

	[Fact]
	public void The_arrows_stop_at_0_and_minus_60()
	{
		Launch();
		Tap("LArrow");
		Engine.Run(2);
		Assert.Equal(0, Position("Horses").x);
		// Five taps at 15 each would reach -75 from 0, so ending at -60 shows the row is clamped
		// there.
		for (int i = 0; i < 5; i++)
		{
			Tap("RArrow");
			Engine.Run(2);
		}
		Assert.Equal(-60, Position("Horses").x);
	}

	[Fact]
	public void A_swipe_snaps_to_the_nearest_page_within_the_first_and_last()
	{
		Launch();
		Engine.Drag(new Vector2(900, 300), new Vector2(600, 300));
		Engine.Run(1);
		Assert.Equal(1, Swipe.currentValue);
		// A drag across almost the whole 1280-wide screen still stops at page 2, the last one.
		Engine.Drag(new Vector2(1200, 300), new Vector2(10, 300));
		Assert.Equal(2, Swipe.smoothValue);
		Engine.Drag(new Vector2(10, 300), new Vector2(1200, 300));
		Engine.Run(1);
		Assert.Equal(0, Swipe.currentValue);
		Assert.Equal(0, Swipe.smoothValue);
		Engine.Drag(new Vector2(900, 50), new Vector2(100, 50));
		Assert.Equal(0, Swipe.smoothValue);
	}

	[Fact]
	public void The_menu_horse_runs_to_its_targets_then_idles_and_the_static_one_idles_at_once()
	{
		string[] idles = { "Horse2ForwardHit", "Horse2Idle1", "Horse2Idle2", "Horse2Eating" };
		Load("Splash");
		Engine.Run(0.5f);
		Assert.Contains(Find("Horse2").GetComponent<Animation>().clip, idles);
		Assert.Equal("runNew", Find("Horse").GetComponent<Animation>().clip);
		Engine.Run(3.2f);
		Assert.InRange(Position("MenuHorse").x, 60.01f, 67);
		Engine.Run(1);
		Assert.True(Vector3.Distance(Position("HorseTarget2"), Position("MenuHorse")) < 0.5f);
		Assert.Contains(Find("Horse").GetComponent<Animation>().clip, idles);
		Assert.False(Find("Cowboy").GetComponent<Animation>().isPlaying);
	}
}
