using System;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace VersionUtility.Tests
{
	// Hands an automation interface's calls (EnvDTE, VSLangProj, VsWebSite, the shell's
	// IVsHierarchy and IVsMonitorSelection) to the member of the same name of a plain object of
	// the host, as Visual Studio's own objects would answer them. A member the host lacks throws.
	internal sealed class ShellObject : RealProxy
	{
		readonly object target;

		ShellObject(Type interfaceType, object target)
			: base(interfaceType)
		{
			this.target = target;
		}

		public static T Create<T>(object target)
		{
			return (T)new ShellObject(typeof(T), target).GetTransparentProxy();
		}

		public override IMessage Invoke(IMessage message)
		{
			var call = (IMethodCallMessage)message;
			object[] args = call.Args;
			try
			{
				string name = call.MethodName;
				PropertyInfo property = name.StartsWith("get_") ? this.target.GetType().GetProperty(name.Substring(4)) : null;
				object result;
				if (property != null)
				{
					result = property.GetValue(this.target, null);
				}
				else
				{
					MethodInfo method = this.target.GetType().GetMethod(name);
					if (method == null)
						throw new NotImplementedException(call.MethodBase.DeclaringType.Name + "." + name + " is not part of the sample host.");
					result = method.Invoke(this.target, args);
				}

				return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
			}
			catch (TargetInvocationException ex)
			{
				return new ReturnMessage(ex.InnerException, call);
			}
			catch (Exception ex)
			{
				return new ReturnMessage(ex, call);
			}
		}
	}
}
