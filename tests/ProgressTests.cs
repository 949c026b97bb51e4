/*
 * Checks that saving after a level raises the level only once, that menu loads keep one progress
 * object, and that level and score outlast an engine reset.
 */
using UnityEngine;
using Xunit;

public class ProgressTests : SceneTest {
	[Fact]
	public void progress_rises_only_from_the_furthest_level_and_survives_a_restart () {
		play("menu");
		Assert.Equal(1, PlayerPrefs.GetInt("lvl_num"));
		saves.current_score = 60;
		saves.save_progress();
		Assert.Equal(2, saves.lvl_num);
		saves.save_progress();
		Assert.Equal(2, saves.lvl_num);
		play("menu");
		Assert.Single(Engine.objects, o => o.GetComponent<Save_score>() != null);
		Engine.reset();
		play("menu");
		Assert.Equal(2, saves.lvl_num);
		Assert.Equal(60, saves.current_score);
	}
}
