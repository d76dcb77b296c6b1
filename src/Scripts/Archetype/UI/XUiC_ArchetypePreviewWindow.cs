/// <summary>
/// Window that rebuilds its avatar preview: ReloadData fetches the currently selected archetype
/// first, while UpdateSelectedArchetype reuses the one already stored.
/// </summary>
public class XUiC_ArchetypePreviewWindow : XUiController
{
	public ArchetypePreview archetypePreview = new ArchetypePreview();
	private Archetype archetype;

	public void ReloadData()
	{
		archetype = XUiC_ArchetypesWindowGroup.SelectedArchetype;
		UpdateSelectedArchetype();
	}

	public void UpdateSelectedArchetype()
	{
		archetypePreview.Build(archetype, ViewComponent.UiTransform);
	}
}
