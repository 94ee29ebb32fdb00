using Msg;

/// <summary>
/// Renderer of the brain-drive minigame, fed with BrainDriveInfo by the engine.
/// </summary>
public class BrainDriveGame : RenderManager<BrainDriveGame, BrainDriveInfo>
{
	protected override void doRender(BrainDriveInfo mes)
	{
		// The course, the car and the particles are the engine's art: nothing is built from them yet.
	}
}
