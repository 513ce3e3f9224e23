using System.Reflection;
using Microsoft.Maui.Graphics;

namespace Tests
{
    /// <summary>
    /// A canvas that records the calls made on it, as "Name(arguments)".
    /// </summary>
    public class RecordingCanvas : DispatchProxy
    {
        /// <summary>
        /// Gets the recorded calls.
        /// </summary>
        public List<string> Calls { get; } = new();

        /// <summary>
        /// Creates a recording canvas.
        /// </summary>
        public static (ICanvas Canvas, List<string> Calls) Create()
        {
            var canvas = DispatchProxy.Create<ICanvas, RecordingCanvas>();
            return (canvas, ((RecordingCanvas)canvas).Calls);
        }

        /// <summary>
        /// Records a call and returns the default of its type.
        /// </summary>
        protected override object? Invoke(MethodInfo? targetMethod, object?[]? args)
        {
            this.Calls.Add(targetMethod!.Name.Replace("set_", string.Empty) + "(" + string.Join(", ", args ?? Array.Empty<object?>()) + ")");
            return targetMethod.ReturnType.IsValueType && targetMethod.ReturnType != typeof(void) ? Activator.CreateInstance(targetMethod.ReturnType) : null;
        }
    }
}
