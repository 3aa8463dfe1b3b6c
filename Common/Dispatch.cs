using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace C1.Util
{
	/// <summary>
	/// Late binding by name, what IDispatch does for the engine's automation objects (stubs/Engine): an engine
	/// object (a MarshalByRefObject with only the members its callers call) is seen by a typed caller as any of
	/// the interop interfaces (DocToHelp.Project, Topic ...) it asks for; each call is forwarded by name.
	/// </summary>
	internal static class Dispatch
	{
		/// <summary>
		/// The object as a typed caller gets it: castable to any interface, calls forwarded by name.
		/// </summary>
		internal static object Wrap(object target)
		{
			if (target == null || !(target is MarshalByRefObject) || RemotingServices.IsTransparentProxy(target))
				return target;
			return new Proxy(target).GetTransparentProxy();
		}

		internal static T As<T>(object target)
		{
			return (T)Wrap(target);
		}

		/// <summary>
		/// The engine object behind a wrapped one (others are returned as they are).
		/// </summary>
		internal static object Unwrap(object o)
		{
			Proxy proxy = o != null && RemotingServices.IsTransparentProxy(o) ? RemotingServices.GetRealProxy(o) as Proxy : null;
			return proxy == null ? o : proxy.Target;
		}

		/// <summary>
		/// Calls the member name of target by name: a method of that name, else for get_X/set_X the property X
		/// (or a method X taking the arguments); arguments are converted to the parameters' types.
		/// </summary>
		internal static object Invoke(object target, string name, object[] args)
		{
			target = Unwrap(target);
			args = args ?? new object[0];
			for (int i = 0; i < args.Length; i++)
				args[i] = Unwrap(args[i]);
			Type type = target.GetType();
			const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
			bool accessor = name.StartsWith("get_") || name.StartsWith("set_");
			MethodInfo method = Find(type, name, args.Length);
			if (method == null && accessor)
			{
				PropertyInfo property = type.GetProperty(name.Substring(4), flags);
				if (property != null)
				{
					int count = property.GetIndexParameters().Length;
					if (name[0] == 's')
					{
						property.SetValue(target, Convert(args[args.Length - 1], property.PropertyType), Arguments(property.GetSetMethod().GetParameters(), args, count));
						return null;
					}
					return property.GetValue(target, count == 0 ? null : Arguments(property.GetIndexParameters(), args, count));
				}
				method = Find(type, name.Substring(4), args.Length);
			}
			if (method == null)
				throw new MissingMemberException(type.FullName, name);
			return method.Invoke(target, Arguments(method.GetParameters(), args, args.Length));
		}

		static MethodInfo Find(Type type, string name, int count)
		{
			foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
				if (string.Compare(m.Name, name, true) == 0 && m.GetParameters().Length >= count)
					return m;
			return null;
		}

		static object[] Arguments(ParameterInfo[] parameters, object[] args, int count)
		{
			object[] result = new object[parameters.Length];
			for (int i = 0; i < parameters.Length; i++)
				result[i] = i < count && !(args[i] is System.Reflection.Missing) ? Convert(args[i], parameters[i].ParameterType)
					: parameters[i].HasDefaultValue ? parameters[i].DefaultValue : null;
			return result;
		}

		static object Convert(object value, Type type)
		{
			if (type.IsByRef)
				type = type.GetElementType();
			if (value == null || type.IsInstanceOfType(value))
				return value;
			if (type.IsEnum)
				return Enum.ToObject(type, System.Convert.ToInt64(value));
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
				return System.Convert.ChangeType(value.GetType().IsEnum ? System.Convert.ToInt64(value) : value, type);
			return value;
		}

		/// <summary>
		/// A result as the typed caller's declared type wants it: engine objects wrapped, enumerators wrapping
		/// their items, numbers and enums converted.
		/// </summary>
		static object Result(object value, Type type)
		{
			if (value is IEnumerator && !(value is Enumerator))
				return new Enumerator((IEnumerator)value);
			if (value is MarshalByRefObject)
				return Wrap(value);
			return type == typeof(void) ? null : Convert(value, type);
		}

		sealed class Enumerator : IEnumerator
		{
			readonly IEnumerator _inner;
			internal Enumerator(IEnumerator inner) { _inner = inner; }
			public object Current { get { return Result(_inner.Current, typeof(object)); } }
			public bool MoveNext() { return _inner.MoveNext(); }
			public void Reset() { _inner.Reset(); }
		}

		/// <summary>
		/// The transparent proxy's type is the engine object's own class (so that GetType().InvokeMember finds
		/// its members); it can also be cast to any interface, whose members are called by name.
		/// </summary>
		sealed class Proxy : RealProxy, IRemotingTypeInfo
		{
			internal readonly object Target;

			internal Proxy(object target) : base(target.GetType())
			{
				Target = target;
			}

			public string TypeName
			{
				get { return Target.GetType().FullName; }
				set { }
			}

			public bool CanCastTo(Type fromType, object o)
			{
				return fromType.IsInterface || fromType.IsInstanceOfType(Target);
			}

			public override IMessage Invoke(IMessage msg)
			{
				IMethodCallMessage call = (IMethodCallMessage)msg;
				MethodInfo method = (MethodInfo)call.MethodBase;
				object[] args = call.Args;
				try
				{
					object result = method.DeclaringType.IsInstanceOfType(Target) && !method.DeclaringType.IsInterface
						? method.Invoke(Target, args) : Dispatch.Invoke(Target, method.Name, args);
					return new ReturnMessage(Result(result, method.ReturnType), args, args.Length, call.LogicalCallContext, call);
				}
				catch (TargetInvocationException e)
				{
					return new ReturnMessage(e.InnerException, call);
				}
				catch (Exception e)
				{
					return new ReturnMessage(e, call);
				}
			}
		}

		/// <summary>
		/// The Type handed out for an engine class found by ProgID or CLSID: InvokeMember dispatches on the
		/// target's own type (as IDispatch does), whichever object of the engine the caller passes.
		/// </summary>
		internal sealed class DispatchType : TypeDelegator
		{
			internal DispatchType(Type type) : base(type) { }

			public override object InvokeMember(string name, BindingFlags invokeAttr, Binder binder, object target, object[] args,
				ParameterModifier[] modifiers, System.Globalization.CultureInfo culture, string[] namedParameters)
			{
				if (target == null || (invokeAttr & BindingFlags.CreateInstance) != 0)
					return base.InvokeMember(name, invokeAttr, binder, target, args, modifiers, culture, namedParameters);
				string prefix = (invokeAttr & BindingFlags.GetProperty) != 0 ? "get_" : (invokeAttr & BindingFlags.SetProperty) != 0 ? "set_" : string.Empty;
				return Invoke(target, prefix + name, args);
			}
		}
	}
}
