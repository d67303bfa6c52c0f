namespace H.Framework.Windows
{
    public class WindowNullAnimation : IWindowAnimation
    {
        public float Show()
        {
            return 0;
        }

        public float Hide()
        {
            return 0;
        }
    }
}
