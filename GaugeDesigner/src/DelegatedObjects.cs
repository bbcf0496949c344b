/*
 * Helper routines for the gauge designer: angle and numeric arithmetic, digit counting, loading
 * embedded images and resource managers from the assembly of the editor type, marking components
 * changed in a designer host, reading registered assembly folders, and filtering property
 * descriptor collections. Several lookups compare simple type names instead of type identity, so a
 * same-named interface or attribute from another assembly is accepted; GaugeServiceProxy depends
 * on this for its interface matching. DigitCounter formats a value as fixed-point text and counts
 * digits in that text, computing once on the first query and caching the counts.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using global::System.Drawing.Drawing2D;
using global::System.Collections.Specialized;
using global::System.ComponentModel.Design.Serialization;
using global::System.Resources;
using global::Microsoft.Win32;
using global::DravoTec.Designer.Gauge.Services;

#region Gauge utilities

internal class GaugeUtilities 
{	
	public const string NeutralCulture = "Culture=neutral";
	public const string PublicKeyTokenPart = "PublicKeyToken=a1878e2052c08dce";
	public const string NeutralCultureWithKey = "Culture=neutral, PublicKeyToken=a1878e2052c08dce";
	public const string GaugeNamespace = "DravoTec.Designer.Gauge";
	public const string GaugeAssemblyName = "DravoTec.Designer.Gauge";
	public const string GaugeAssemblyQualifiedName = "DravoTec.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce";

	public static bool IsNumericType(Type type)
	{
		// Only these five types count as numeric; long, byte, uint and other numeric types return
		// false.
		if (type == typeof(float) ||
			type == typeof(Double) ||
			type == typeof(int) ||
			type == typeof(decimal) ||
			type == typeof(short))
		{
			return true;
		}
		else
			return false;
	}

	/// <summary>
	/// Gets the type whose assembly and namespace hold the editor resources
	/// </summary>
	/// <returns></returns>
	public static Type GetEditorType()
	{
		return typeof(DravoTec.Designer.Gauge.LocationEditor);			
	}
		
	/// <summary>
	/// Returns its argument unchanged.
	/// </summary>
	public static object Identity(object delegateOwner)
	{
		return delegateOwner;
	}

	/// <summary>
	/// Reads an embedded stream
	/// </summary>
	/// <param name="fileName"></param>
	/// <returns></returns>
	public static Stream GetResourceStream(string fileName)
	{
		// Resource names take the form "<namespace of the editor type>.Res.<fileName>";
		// GetManifestResourceStream returns null when no such resource exists.
		string name = String.Format("{0}.Res.{1}", GetEditorType().Namespace, fileName);
		return GetEditorType().Assembly.GetManifestResourceStream(name);
	}


	public static Bitmap LoadBitmapResource(string name)
	{
		// The ".png" extension is appended here, so callers pass the bare name; a missing resource
		// becomes an exception instead of a null stream.
		Stream s = GetResourceStream(String.Format("{0}.png", name));
		
		if (s == null)			
			throw new InvalidOperationException(String.Format("The image resource was not found. Name: {0} ", name));

		return new Bitmap(s);
	}


	public static RuntimeVersion GetRuntimeVersion()
	{
		// Every runtime whose major version is not 1 is reported as Version2.
		if (Environment.Version.Major == 1)
			return RuntimeVersion.Version1;
		else
			return RuntimeVersion.Version2;
	}

	/// <summary>
	/// Normalizes angle.
	/// Ensures angle is in range from 0-360
	/// </summary>
	/// <param name="angle">Angle in degrees to normalize</param>
	/// <returns>An angle that represents the given angle, but in range of 0 to 360</returns>
	public static float NormalizeAngle(double angle)
	{
		// IEEERemainder returns a value in [-180, 180], so negatives are shifted up: 370 gives 10,
		// -10 gives 350, and 200 gives -160, then 200.
		double res = Math.IEEERemainder(angle, 360.0);
		if (res < 0) res += 360.0;
		return (float)res;
	}

	public static float NormalizeAngle(float angle)
	{
		return NormalizeAngle((double) angle);
	}

	/// <summary>
	/// Wraps the angle by full turns; 360 and -360 are returned unchanged.
	/// </summary>
	/// <param name="angle"></param>
	/// <returns>The angle within range of -360 to 360.</returns>
	public static float WrapAngle (float angle)
	{
		if (angle == 360 || angle == -360)
			return angle;
		// C# remainder keeps the dividend's sign: 720 gives 0, -450 gives -90, while exactly 360
		// or -360 skips this line and stays a full turn.
		return angle % 360;
	}


	/// <summary>
	/// Checks if the PropertyDescriptor is bindable
	/// Checks the attribute bindable attribute.
	/// 
	/// Following code is dedicated to check if the property descriptor refers
	/// to an bindable property of an component.
	/// </summary>
	/// <param name="pd">The property descriptor</param>
	/// <returns>True if the property descriptor refers to an bindable property of an component; false otherwise.</returns>
	public static bool IsBindable(PropertyDescriptor pd)
	{						
		// The first Bindable-like attribute decides the result; later attributes are never
		// examined, and a descriptor with neither kind returns false.
		foreach (Attribute localAttrib in pd.Attributes)
		{
			if (localAttrib.GetType() == typeof(BindableAttribute))
			{
				BindableAttribute attrib = (BindableAttribute)(localAttrib);
				return attrib.Bindable;
			}
			else if (localAttrib.GetType().Name == "SfxBindableAttribute")
			{
				// The attribute is read by reflection through its Bindable property.
				PropertyInfo pi = localAttrib.GetType().GetProperty("Bindable");
				return (bool) pi.GetValue(localAttrib, new Object[]{});
			}
		}					
	
		return false;
	}


	/// <summary>
	/// Gets a 2D matrix that flips the Y axis
	/// </summary>
	/// <returns></returns>
	public static Matrix CreateFlipMatrix()
	{
		// Maps each point (x, y) to (x, -y).
		return new Matrix(1, 0, 0, -1, 0, 0);
	}

	public static ResourceManager CreateResourceManager(string baseName)
	{
		Type type = GetEditorType();
		ResourceManager rm = new ResourceManager(String.Format("{0}.Res.{1}", type.Namespace, baseName), type.Assembly);
		// Makes resource lookups in this manager case-insensitive.
		rm.IgnoreCase = true;
		return rm;
	}
	
	/// <summary>
	/// Gets the number of integer digits of the value, or the negated number of its decimals
	/// </summary>
	/// <param name="value"></param>
	/// <returns></returns>
	public static int GetDecimalPlaces(float value)
	{
		DigitCounter result = new DigitCounter(value);
		return result.GetDigits();	
	}


	public static int GetDecimalPlaces(double value)
	{
		DigitCounter result = new DigitCounter(value);
		return result.GetDigits();	
	}
	
	public static float GetAngle(PointF p)
	{
		float angle;
		// Points on an axis are handled before Atan, which avoids dividing by zero; the origin
		// yields 90.
		if(p.X == 0)
		{
			if(p.Y >= 0) return 90;
			else return 270;
		}
		else if(p.Y == 0)
		{
			if(p.X >= 0) return 0;
			else return 180;
		}
		else  
		{
			// Atan only covers -90 to 90, so the quadrant is fixed up: (1,1) gives 45, (-1,1)
			// gives -45+180=135, (-1,-1) gives 45+180=225, (1,-1) gives -45+360=315.
			angle = (float)(Math.Atan(p.Y/p.X) * 180/Math.PI);
			if(p.X >= 0 && p.Y > 0) {}
			else if(p.X<0 && p.Y>0) angle+= 180;
			else if(p.X<0 && p.Y<0) angle+= 180;
			else angle+= 360;
		}											
		// A value of exactly 360 after the quadrant adjustment is reported as 0.
		if(angle == 360) {angle = 0;}
		return angle;
	}

	public static float MirrorAngle(float gra, MirrorAxis axis)
	{
		float d = 0;
		
		if (axis == MirrorAxis.Horizontal)
		{
			// Reflects across the X axis: 30 becomes -30, normalized to 330.
			d = -gra;
		}
		else if (axis == MirrorAxis.Vertical)
		{
			// Reflects across the Y axis: 30 becomes 150, and 200 becomes -20, normalized to 340.
			d = -gra + 180f;
		}
		else
			throw new InvalidEnumArgumentException();
		
		d = NormalizeAngle(d);
		return d;		
	}


	public static void SwapFloats(ref float a, ref float b)
	{
		float c = a;
		a = b;
		b = c;
	}

	public static void SwapDoubles(ref double a, ref double b)
	{
		double c = a;
		a = b;
		b = c;
	}

	/// <summary>
	/// Default font
	/// </summary>
	/// <returns></returns>
	public static Font GetDefaultFont()
	{
		return CreateSansSerifFont(8f);
	}
	
	/// <summary>
	/// Gets default font with different size
	/// </summary>
	/// <param name="size"></param>
	/// <returns></returns>
	public static Font CreateSansSerifFont(float size)
	{
		return new Font(FontFamily.GenericSansSerif, size, FontStyle.Regular);
	}
	

	public static void OpenUrl(string hrefTarget, string target)
	{
        try
        {
            var proc = new Process();
            // UseShellExecute hands the target to the shell, which opens it with the default
            // handler; the second argument is only used in the error message.
            proc.StartInfo.FileName = hrefTarget;
            proc.StartInfo.UseShellExecute = true;
            proc.Start();
        }
		catch
		{
			MessageBox.Show(String.Format("Error when accessing {0}.", target), 
				"WebBrowser Error",
				MessageBoxButtons.OK, 
				MessageBoxIcon.Exclamation);
		}
	}
	

	/// <summary>
	/// Marks the component as changed
	/// </summary> 
	/// <param name="component">The component.</param>
	public static void NotifyComponentChanged(IComponent component)
	{
		if (component != null && component.Site != null)
		{
			// Passing null member and values signals that the component changed as a whole;
			// without a site or change service nothing happens.
			IComponentChangeService changeService = (IComponentChangeService)component.Site.GetService(typeof(IComponentChangeService));
			if (changeService != null) 
				changeService.OnComponentChanged(component, null, null, null);
		}
	}


	/// <summary>
	/// Gets .NET Framework directories
	/// </summary>
	/// <returns></returns>
	public static DirectoryInfo[] GetAssemblyFolders()
	{
		var reg = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\.NETFramework\AssemblyFolders");
		
		var list = new ArrayList();

		if (reg != null)
		{
			foreach (string skName in reg.GetSubKeyNames())
			{
				var skReg = reg.OpenSubKey(skName);
				// Each subkey's default value is taken as a directory path; non-strings and paths
				// that do not exist are skipped.
				var value = skReg.GetValue(null);
				if (value != null && value is string && Directory.Exists((string) value))
					list.Add(new DirectoryInfo((string)value));
				skReg.Close();
			}

			reg.Close();
		}
	

		return (DirectoryInfo[])list.ToArray(typeof(DirectoryInfo));
	}

	public static Assembly GetAssembly()
	{
		return typeof(GaugeUtilities).Assembly;
	}
	

	#region reflection primitives
	
	static string CorrectName(string name)
	{
		// Lowercased and trimmed, so " Size" and "size" compare equal.
		return name.ToLower().Trim();
	}


	public static PropertyDescriptorCollection RemoveDuplicateProperties(PropertyDescriptorCollection pdc)
	{
		System.Collections.Hashtable hash = new Hashtable();
		
		ArrayList result = new ArrayList();

		foreach (PropertyDescriptor pd in pdc)
		{
			string currentName = pd.Name;
			// The first descriptor with a given name wins and later ones are dropped; names are
			// compared case-sensitively.
			if (!hash.Contains(currentName))
			{
				hash[currentName] = pd;
				result.Add(pd);
			}
		}

		return new PropertyDescriptorCollection((PropertyDescriptor[])result.ToArray(typeof(PropertyDescriptor)));
	}


	public static PropertyDescriptorCollection FilterProperties(PropertyDescriptorCollection pds, StringCollection names)
	{
		var result = new ArrayList();

		var correctedNames = new StringCollection();
		
		foreach (string name in names)
			correctedNames.Add(CorrectName(name));

		// Matches on DisplayName rather than Name, ignoring case and surrounding spaces; matching
		// descriptors are removed and an empty name list keeps all of them.
		foreach (PropertyDescriptor pd in pds)
			if (!correctedNames.Contains(CorrectName(pd.DisplayName)))
				result.Add(pd);
			
		
		return new PropertyDescriptorCollection((PropertyDescriptor[])result.ToArray(typeof(PropertyDescriptor)));
	}

	public static PropertyDescriptorCollection FilterProperty(PropertyDescriptorCollection pds, string name)
	{
		var names = new StringCollection();
		names.Add(name);
		return FilterProperties(pds, names);
	}

	public static bool IsInnerType(Type type)
	{
		// Case-sensitive prefix test on the simple type name only.
		return type.Name.StartsWith("Inner");
	}


	private static bool TypeFilter(Type type, object criteria)
	{
		string name = (string)criteria;

		return type.Name == name;
	}

	public static Type[] FindInterfacesByName(Type objType, string interfaceName)
	{
        // Finds implemented interfaces whose simple name equals interfaceName, ignoring namespace
        // and assembly.
        return objType.FindInterfaces(TypeFilter, interfaceName);
    }

	#endregion

}

/// <summary>
/// Counts digits from invariant fixed-point text: GetDigits returns the integer digit count when
/// there is one, otherwise the negated number of decimals up to the first nonzero digit.
/// </summary>
internal sealed class DigitCounter
{
	public const int DisplayPrecision = 50;
	private const int undefined = -1;
	public DigitCounter(object value) : this(value, CountMode.Automatic)
	{
	}
	
	public DigitCounter(object value, CountMode countMode) 
	{
		this.value = value;
		this.countMode = countMode;
	}
	readonly object value;
	readonly CountMode countMode;
	/// <summary>
	/// Both counts start at -1 so that Unevaluated triggers the calculation; afterwards they are at
	/// least 0 and it never runs again.
	/// </summary>
	int fractal = undefined;
	int decimals = undefined;

	bool Unevaluated
	{
		get
		{
			return (fractal < 0 || decimals < 0);
		}
	}

	private void CalculateInformation()
	{
		// Builds the pattern "{0:f50}", which formats the value with fifty decimals.
		string formatString = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{{0:f{0}}}", DisplayPrecision);
		string valueString = String.Format(System.Globalization.CultureInfo.InvariantCulture, formatString, value);
		// Strips zeros and minus signs from both ends: 100 becomes "100.", 0.05 becomes ".05", and
		// 0 becomes ".", which yields 0.
		string normalizedValueString = valueString.Trim(new Char[]{'0', '-'});
		this.fractal = 0;
		this.decimals = 0;

		bool decimalPartFound = false;
		foreach (char c in normalizedValueString)
		{
			if (c != '-')
			{
				if (c == '.')
					decimalPartFound = true;
				else
				{
					if (decimalPartFound)
					{
						this.decimals++;
						// In Automatic mode counting stops at the first nonzero decimal, so 0.05
						// yields 2 decimals regardless of any trailing binary residue.
						if (c != '0' && countMode == CountMode.Automatic)
							break;
					}
					else					
						this.fractal++;
				}
			}
		}
	}
	
	public int GetDigits()
	{
		if (Unevaluated)
			CalculateInformation();

		// For 123.45 this returns 3; for 0.05 there are no integer digits, so it returns -2.
		if (fractal > 0)
			return fractal;
		return -decimals;
	}		


	public int GetFractionDigits()
	{
		if (Unevaluated)
			CalculateInformation();
		// In Automatic mode this counts only up to the first nonzero decimal, so 123.45 gives -1,
		// not -2.
		return -decimals;
	}
}
#endregion
