public class UipHome : UiPage
{
}
