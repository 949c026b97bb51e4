using UnityEngine;
using Xunit;

public class ProgressTests : SceneTest {
	static Save_score start_saves () {
		var saves = new GameObject("saves").AddComponent<Save_score>();
		Engine.frame(0.02f);
		return saves;
	}

	[Fact]
	public void progress_rises_only_from_the_furthest_level_and_survives_a_restart () {
		var saves = start_saves();
		Assert.Equal(1, PlayerPrefs.GetInt("lvl_num"));
		saves.current_score = 60;
		saves.save_progress();
		Assert.Equal(2, saves.lvl_num);
		saves.save_progress();
		Assert.Equal(2, saves.lvl_num);
		Engine.reset();
		var restarted = start_saves();
		Assert.Equal(2, restarted.lvl_num);
		Assert.Equal(60, restarted.current_score);
	}
}
