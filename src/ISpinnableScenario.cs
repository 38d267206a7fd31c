/// <summary>
/// The battlefield scenery of the match. GameLoop sets LevelDesign.CurrentScenario to its
/// scenario type, which changes the blocked spawns and the spawnables' materials and particles.
/// </summary>
public abstract class ISpinnableScenario : ISpinnable
{
	public abstract Enums.eScenarioTypes GetScenarioType();
}
