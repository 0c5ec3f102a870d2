using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PanelTests
{
	[Fact]
	public void UIManagerFadesAPanelOutAndIn()
	{
		Engine.Reset();
		new GameObject("UIManager").AddComponent<UIManager>();
		var panel = new GameObject("Settings");
		var widget = panel.AddComponent<UIWidget>();
		var pt = panel.AddComponent<PanelTween>();
		panel.AddComponent<C_HUDSettings>();

		UIManager.I.FadeOutContainers(pt);
		for (int i = 0; i < 5; i++) Engine.Frame(0.02f);
		Assert.Equal(0f, widget.alpha);
		Assert.False(widget.enabled);

		UIManager.I.FadeInContainers(pt);
		for (int i = 0; i < 5; i++) Engine.Frame(0.02f);
		Assert.Equal(1f, widget.alpha);
		Assert.True(widget.enabled);
	}
}
