// Stand-in for WPF's System.Windows.Media.ImageSource (PresentationCore), which Mono lacks.
namespace System.Windows.Media
{
    public abstract class ImageSource
    {
        public abstract double Width { get; }

        public abstract double Height { get; }
    }
}
