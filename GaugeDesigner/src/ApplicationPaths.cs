/*
 * Resolves the program's base and resource directories and the registered user and company names
 * from string values under a per-product key in the local-machine registry. Each value is read
 * once on first access and cached in the single shared instance. A missing key, missing value or
 * registry error falls back to a default.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

internal class ApplicationPaths
{

	#region singleton

	private ApplicationPaths()
	{
	}

	static ApplicationPaths instance = new ApplicationPaths();

	public static ApplicationPaths Instance
	{
		get
		{
			return instance;
		}
	}

	#endregion

	private DirectoryInfo path;

	private DirectoryInfo resourceDirectory;

	/// <summary>
	/// Uses the registry value only when it names an existing directory; otherwise the given
	/// default is used, so the result is never null.
	/// </summary>
	private static DirectoryInfo GetDirectory(string keyName, string defaultPath)
	{
		DirectoryInfo result = null;
		string registryName = GetRegistryValue(keyName);

		if (registryName == null || !Directory.Exists(registryName))
		{
			result = new DirectoryInfo(defaultPath);
		}
		else
		{	
			result = new DirectoryInfo(registryName);
		}

		return result;
	}

	public DirectoryInfo PathDirectory
	{
		get
		{
			if (path == null)
			{
				// The current directory is read on first access only, so a later change of working
				// directory does not move this path.
				path = GetDirectory("PathName", Environment.CurrentDirectory);					
			}

			return this.path;
		}
	}

	public DirectoryInfo ResourceDirectory
	{
		get 
		{
			if (this.resourceDirectory == null)
			{
				// With no registry entry, resources are looked up in the same folder as
				// PathDirectory.
				this.resourceDirectory = GetDirectory("ResourcePathName", this.PathDirectory.FullName);		
			}

			return this.resourceDirectory;
		}
	}

	private string userName;

	public string UserName
	{
		get
		{
			if (userName == null)
			{
				userName = GetRegistryValue("UserName");
				// An absent value is cached as an empty string, so the registry is not queried
				// again.
				if (userName == null)
					userName = String.Empty;
			}
			return userName;
		}
	}


	private string companyName;

	public string CompanyName
	{
		get
		{
			if (companyName == null)
			{
				this.companyName = GetRegistryValue("CompanyName");
				if (this.companyName == null)
					this.companyName = String.Empty;
			}
			return companyName;
		}
	}

	public static string RegistryBasePath
	{
		get
		{
			// Each product version reads its own key, so values written for one version are not
			// seen by another.
			return String.Format(@"Software\{0}\{1}\{2}", ProductInfo.Instance.Company, ProductInfo.Instance.Name, ProductInfo.Instance.Version);
		}
	}
			
	private static string GetRegistryValue(string name)
	{
		string result = null;
		
		try 
		{
			RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryBasePath);
			
			if (key != null)
			{
				// The as-cast makes a value stored as a non-string type read as null, the same as
				// a missing value.
				result = key.GetValue(name) as string;
				key.Close();
			}
		}
		catch 
		{
			// Any exception while opening or reading the key is treated as a missing value.
			result = null;
		}

		return result;
	}
}
