// Stand-in for Zenject: a container that binds instances by type and id and fills [Inject] fields and
// properties, and the MonoInstaller that a scene runs to make its bindings.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Zenject
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class InjectAttribute : Attribute
    {
        public object Id { get; set; }
    }

    public class DiContainer
    {
        readonly Dictionary<(Type, object), object> bindings = new Dictionary<(Type, object), object>();

        public DiContainer()
        {
            Bind<DiContainer>().FromInstance(this);
        }

        public ConcreteIdBinderGeneric<TContract> Bind<TContract>() => new ConcreteIdBinderGeneric<TContract>(bindings);

        /// <summary>Fills every [Inject] field and property, public or not, with the instance bound to its type and id.</summary>
        public void Inject(object injectable)
        {
            for (Type t = injectable.GetType(); t != null; t = t.BaseType)
            {
                foreach (MemberInfo m in t.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    InjectAttribute inject = m.GetCustomAttribute<InjectAttribute>();
                    if (inject == null)
                    {
                        continue;
                    }
                    if (m is FieldInfo f)
                    {
                        // An unbound type and id throws KeyNotFoundException here, not Zenject's
                        // ZenjectException.
                        f.SetValue(injectable, bindings[(f.FieldType, inject.Id)]);
                    }
                    else if (m is PropertyInfo p)
                    {
                        p.SetValue(injectable, bindings[(p.PropertyType, inject.Id)]);
                    }
                }
            }
        }
    }

    public class ConcreteIdBinderGeneric<TContract>
    {
        readonly Dictionary<(Type, object), object> bindings;

        object id;

        internal ConcreteIdBinderGeneric(Dictionary<(Type, object), object> bindings)
        {
            this.bindings = bindings;
        }

        public ConcreteIdBinderGeneric<TContract> WithId(object identifier)
        {
            id = identifier;
            return this;
        }

        /// <summary>
        /// Binding the same type and id again replaces the earlier instance in this stub; real
        /// Zenject keeps both bindings, so resolving one then throws.
        /// </summary>
        public void FromInstance(TContract instance) => bindings[(typeof(TContract), id)] = instance;
    }

    public abstract class MonoInstaller : MonoBehaviour
    {
        [Inject]
        protected DiContainer Container { get; set; }

        public abstract void InstallBindings();
    }
}
