/// <summary>
/// A UiPage that overrides no hook, keeping only the base page behaviour.
/// </summary>
public class UipSetting : UiPage
{
}
