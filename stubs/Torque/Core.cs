// Stand-in for Torque X (GarageGames.Torque.Core): not the real engine. Objects, components, the
// object database and the schema attributes, with only the members that the game, the example and
// the tests call.
using System;
using System.Collections.Generic;

namespace GarageGames.Torque.Core
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class TorqueXmlSchemaType : Attribute
    {
        public string DefaultValue { get; set; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class TorqueXmlSchemaDependency : Attribute
    {
        public Type Type { get; set; }
    }

    public class TorqueObject
    {
        private TorqueComponentContainer _components;

        public TorqueObject()
        {
            _components = new TorqueComponentContainer(this);
        }

        public string Name { get; set; }

        public bool MarkForDelete { get; set; }

        /// <summary>
        /// A template is kept in the database, found by its name, but takes no part in the scene.
        /// </summary>
        public bool IsTemplate { get; set; }

        public bool IsRegistered { get; internal set; }

        public TorqueComponentContainer Components
        {
            get { return _components; }
        }

        /// <summary>
        /// A new object of the same type and settings, with no name, and a new component of each
        /// type filled through the original's CopyTo.
        /// </summary>
        public virtual TorqueObject Clone()
        {
            TorqueObject copy = (TorqueObject)MemberwiseClone();
            copy._components = new TorqueComponentContainer(copy);
            copy.Name = null;
            copy.MarkForDelete = false;
            copy.IsTemplate = false;
            copy.IsRegistered = false;
            foreach (TorqueComponent component in _components.All)
            {
                TorqueComponent newComponent = (TorqueComponent)Activator.CreateInstance(component.GetType());
                component.CopyTo(newComponent);
                copy._components.AddComponent(newComponent);
            }
            return copy;
        }
    }

    public class TorqueComponent
    {
        public TorqueObject Owner { get; internal set; }

        public virtual void CopyTo(TorqueComponent obj)
        {
        }

        protected virtual bool _OnRegister(TorqueObject owner)
        {
            return true;
        }

        protected virtual void _OnUnregister()
        {
        }

        protected virtual void _RegisterInterfaces(TorqueObject owner)
        {
        }

        internal void _Register(TorqueObject owner)
        {
            _RegisterInterfaces(owner);
            // This stub ignores the value returned by _OnRegister, so a component that returns
            // false still leaves its object registered; in Torque X a false result makes the
            // object's registration fail.
            _OnRegister(owner);
        }

        internal void _Unregister()
        {
            _OnUnregister();
        }
    }

    public class TorqueComponentContainer
    {
        private readonly TorqueObject _owner;
        private readonly List<TorqueComponent> _components = new List<TorqueComponent>();

        internal TorqueComponentContainer(TorqueObject owner)
        {
            _owner = owner;
        }

        internal List<TorqueComponent> All
        {
            get { return _components; }
        }

        public void AddComponent(TorqueComponent component)
        {
            component.Owner = _owner;
            _components.Add(component);
        }

        public T FindComponent<T>() where T : class
        {
            foreach (TorqueComponent component in _components)
            {
                T found = component as T;
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    public class TorqueObjectDatabase
    {
        private readonly List<TorqueObject> _objects = new List<TorqueObject>();

        public static TorqueObjectDatabase Instance { get; private set; }

        internal static void _Reset()
        {
            Instance = new TorqueObjectDatabase();
        }

        internal List<TorqueObject> Objects
        {
            get { return _objects; }
        }

        /// <summary>
        /// Adds the object and registers its components; a template's components stay unregistered.
        /// </summary>
        public void Register(TorqueObject obj)
        {
            if (obj.IsRegistered)
                return;
            obj.IsRegistered = true;
            _objects.Add(obj);
            if (obj.IsTemplate)
                return;
            foreach (TorqueComponent component in obj.Components.All.ToArray())
                component._Register(obj);
        }

        public void Unregister(TorqueObject obj)
        {
            if (!obj.IsRegistered)
                return;
            obj.IsRegistered = false;
            _objects.Remove(obj);
            Sim.ProcessList.Instance._RemoveCallbacks(obj);
            if (obj.IsTemplate)
                return;
            foreach (TorqueComponent component in obj.Components.All.ToArray())
                component._Unregister();
        }

        public T FindObject<T>(string name) where T : class
        {
            foreach (TorqueObject obj in _objects)
            {
                T found = obj as T;
                if (found != null && obj.Name == name)
                    return found;
            }
            return null;
        }
    }
}

// Namespaces that the game imports and takes no type from.
namespace GarageGames.Torque.Core.Xml
{
}

namespace GarageGames.Torque.Math
{
}

namespace GarageGames.Torque.SceneGraph
{
}

namespace GarageGames.Torque.Video
{
}

namespace GarageGames.Torque.ParticleFX
{
}

namespace GarageGames.Torque.Platform
{
}
