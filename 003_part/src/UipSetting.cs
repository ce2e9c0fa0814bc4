public class UipSetting : UiPage
{
}
