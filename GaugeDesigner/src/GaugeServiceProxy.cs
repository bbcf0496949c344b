/*
 * Adapts a service provider object to IGaugeServiceProvider by working only through reflection and
 * interfaces matched by simple name, so the target may implement same-named interfaces from
 * another assembly. The constructor asks the object's provider-container interface for its inner
 * provider. Each resolved service, and each attribute selected by CreateFromAttributes, is wrapped
 * in a class of this assembly whose ProviderNameAttribute names the requested interface.
 */
using System;
using System.Collections;
using System.Reflection;
using DravoTec.Designer.Gauge.Services;

#region class GaugeServiceProxy
	
internal class GaugeServiceProxy: IGaugeServiceProvider
{
	#region services

	readonly object pes;
	readonly IGaugeServiceProvider provider;

	public GaugeServiceProxy(object serviceProvider)
	{	
		// A proxy is refused as the target, so proxies are never nested.
		if (serviceProvider == null)
			throw new ArgumentNullException();
		if (serviceProvider is GaugeServiceProxy)
			throw new ArgumentException("The object is a proxy provider!");

		pes = GaugeUtilities.Identity(serviceProvider);
		
		Type type = GetInterfaceType(pes, typeof(IGaugeServiceProviderContainer));

		MethodInfo info = type.GetMethod("GetProvider");
		// GetProvider is invoked through the same-named interface found on the target; a null
		// result leaves provider null, so every service lookup then returns null.
		object obj = info.Invoke(pes, new object[]{});

		if (obj != null)			
			provider = new NestedServiceProvider(obj, GetInterfaceType(obj, typeof(IGaugeServiceProvider)));
	}
	

	public object GetTarget()
	{
		return pes;
	}

	static object CreateWrapper(Type type, object serviceProvider)
	{	
		Type wrapperType = null;

		// Scans every type in this assembly on each call; the first type whose
		// ProviderNameAttribute names the interface is used.
		foreach (var t in typeof(GaugeServiceProxy).Assembly.GetTypes())
		{
			object[] attrs = t.GetCustomAttributes(typeof(ProviderNameAttribute), false);
			if (attrs.Length !=0)
			{
				ProviderNameAttribute att = (ProviderNameAttribute)attrs[0];
				if (att.InterfaceTypeName == type.Name)
				{
					wrapperType = t;
					break;
				}									
			}
		}


		// The wrapper must have a constructor taking (object, Type); it receives the service and
		// the service's own interface matching the requested name.
		return wrapperType.GetConstructor(new Type[]{typeof(object), typeof(Type)}).Invoke(new object[]{serviceProvider, GetInterfaceType(serviceProvider, type)});
	}

	/// <summary>
	/// Gets the service
	/// </summary>
	/// <param name="type">Type of the service to resolve.</param>
	/// <returns>null if service not found; otherwise instance of the service</returns>
	public object GetService(Type type)
	{
		if (provider != null)
		{
			// A new wrapper is created for every successful lookup; results are not cached.
			object obj = provider.GetService(type);
			if (obj != null)
				return CreateWrapper(type, obj);
		}
		return null;
	}

			
	public object GetParametrizedService(Type type, object parameter)
	{
		if (provider != null)
		{
			object obj = provider.GetParametrizedService(type, parameter);
			if (obj != null)
				return CreateWrapper(type, obj);
		}
		return null;
	}


	#endregion


	#region IGaugeServiceProvider

	Assembly IGaugeServiceProvider.CoreAssembly
	{
		get 
		{
			// Without an inner provider there is no core assembly to report.
			return provider != null ? provider.CoreAssembly : null;
		}
	}

	#endregion

	private static Type GetInterfaceType(object obj, Type type)
	{
		Type[] types = GaugeUtilities.FindInterfacesByName(obj.GetType(), type.Name);
		// Exactly one same-named interface must exist; none, or several from different namespaces,
		// throws ArgumentException.
		if (types.Length == 0)
			throw new ArgumentException(String.Format("{0} does not support \"{1}\".", obj.GetType(), type.Name));
		if (types.Length != 1)
			throw new ArgumentException(String.Format("{0} does support interfaces (\"{1}\") with the same name.", obj.GetType().Name, type.Name));

		return types[0];
	}

	public static object CreateFromAttributes(IEnumerable attributes, Type interfaceType)
	{
		ArrayList atts = new ArrayList();

		foreach (Attribute att in attributes)
			atts.Add(att);
		
		return CreateInternal((Attribute[])atts.ToArray(typeof(Attribute)), interfaceType);
	}
	
	private static object CreateInternal(Attribute[] attributes, Type interfaceType)
	{		
		object attrib = null;

		foreach (Attribute att in attributes)
		{
			// Drops the interface's first character and matches attribute type names by suffix:
			// IPercentageAttribute matches a type named PercentageAttribute or any name ending
			// with it; the first match wins.
			if (att.GetType().Name.EndsWith(interfaceType.Name.Substring(1))){attrib = att; break;}
		}

		if (attrib == null) 
			return null;

		return GaugeServiceProxy.CreateWrapper(interfaceType, attrib);
	}



}
#endregion
