// Stand-in for the device SDK (the eye tracker's interaction engine client): no engine runs here; only what 050 uses.
using System;
using System.Threading.Tasks;

namespace Tobii.Interaction
{
    public struct Rectangle
    {
        public Rectangle(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public class EngineStateValue<T>
    {
        public EngineStateValue(T value, bool isValid)
        {
            Value = value;
            IsValid = isValid;
        }

        public T Value { get; }
        public bool IsValid { get; }
    }

    /// <summary>Holds the last value of one engine state; no engine reports here, so it stays unset.</summary>
    public class EngineStateObserver<T> : IDisposable
    {
        public event EventHandler<EngineStateValue<T>> Changed;

        public EngineStateValue<T> CurrentValue { get; }

        public void WhenChanged(Action<EngineStateValue<T>> action)
        {
            Changed += (sender, value) => action(value);
        }

        public void Dispose()
        {
            Changed = null;
        }
    }

    public class EngineStates
    {
        public EngineStateObserver<Rectangle> CreateScreenBoundsObserver()
        {
            return new EngineStateObserver<Rectangle>();
        }

        public EngineStateObserver<string> CreateUserProfileNameObserver()
        {
            return new EngineStateObserver<string>();
        }

        public EngineStateObserver<T> CreateStateObserver<T>(string statePath)
        {
            return new EngineStateObserver<T>();
        }
    }

    /// <summary>Profile commands of the engine; with no engine each one completes without effect.</summary>
    public class ProfileCommands
    {
        public Task CreateAsync(string profileName) => Task.CompletedTask;

        public Task RenameAsync(string profileName, string newProfileName) => Task.CompletedTask;

        public Task SetCurrentAsync(string profileName) => Task.CompletedTask;

        public Task DeleteAsync(string profileName) => Task.CompletedTask;
    }

    public class EngineCommands
    {
        public ProfileCommands Profile { get; } = new ProfileCommands();
    }

    public class Host : IDisposable
    {
        public EngineStates States { get; } = new EngineStates();

        public EngineCommands Commands { get; } = new EngineCommands();

        public void Dispose()
        {
        }
    }

    public class VirtualWindowBase
    {
        public VirtualWindowBase(string id, Rectangle bounds)
        {
            Id = id;
            Bounds = bounds;
        }

        public string Id { get; }

        public Rectangle Bounds { get; private set; }

        public void SetBounds(Rectangle bounds)
        {
            Bounds = bounds;
        }
    }

    public class VirtualWindowsAgent : IDisposable
    {
        public Task<VirtualWindowBase> CreateFreeFloatingVirtualWindowAsync(string name, Rectangle bounds, bool isVisible)
        {
            return Task.FromResult(new VirtualWindowBase(name, bounds));
        }

        public void DeleteVirtualWindow(string name)
        {
        }

        public void Dispose()
        {
        }
    }
}
