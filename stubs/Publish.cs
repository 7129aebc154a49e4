// Stand-in for System.EnterpriseServices.Internal.Publish, whose RegisterAssembly and
// UnRegisterAssembly Mono leaves unimplemented. It writes and deletes the COM registration of an
// assembly's classes in the registry (Mono keeps the registry in its own files).
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace System.EnterpriseServices.Internal
{
	public class Publish
	{
		/// <summary>
		/// HKCR\CLSID\{guid} with InprocServer32 and ProgId, and HKCR\progid with CLSID, for each
		/// class that COM can create.
		/// </summary>
		public void RegisterAssembly(string AssemblyPath)
		{
			Assembly assembly = Assembly.LoadFrom(AssemblyPath);
			foreach (Type type in ComClasses(assembly)) {
				string clsid = Clsid(type);
				using (RegistryKey key = Registry.ClassesRoot.CreateSubKey("CLSID\\" + clsid)) {
					key.SetValue("", type.FullName);
					using (RegistryKey server = key.CreateSubKey("InprocServer32")) {
						server.SetValue("", "mscoree.dll");
						server.SetValue("Class", type.FullName);
						server.SetValue("Assembly", assembly.FullName);
						server.SetValue("RuntimeVersion", assembly.ImageRuntimeVersion);
						server.SetValue("CodeBase", assembly.CodeBase);
						server.SetValue("ThreadingModel", "Both");
					}
					using (RegistryKey progId = key.CreateSubKey("ProgId"))
						progId.SetValue("", ProgId(type));
				}
				using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(ProgId(type))) {
					key.SetValue("", type.FullName);
					using (RegistryKey progClsid = key.CreateSubKey("CLSID"))
						progClsid.SetValue("", clsid);
				}
			}
		}

		public void UnRegisterAssembly(string AssemblyPath)
		{
			foreach (Type type in ComClasses(Assembly.LoadFrom(AssemblyPath))) {
				Registry.ClassesRoot.DeleteSubKeyTree("CLSID\\" + Clsid(type), false);
				Registry.ClassesRoot.DeleteSubKeyTree(ProgId(type), false);
			}
		}

		/// <summary>Public, COM-visible, non-imported classes with a public parameterless constructor.</summary>
		private static Type[] ComClasses(Assembly assembly)
		{
			return Array.FindAll(assembly.GetExportedTypes(), t => t.IsClass && !t.IsAbstract && !t.IsImport
				&& t.GetConstructor(Type.EmptyTypes) != null && ComVisible(t));
		}

		private static bool ComVisible(Type type)
		{
			object[] own = type.GetCustomAttributes(typeof(ComVisibleAttribute), false);
			object[] assembly = type.Assembly.GetCustomAttributes(typeof(ComVisibleAttribute), false);
			object[] attribute = own.Length > 0 ? own : assembly;
			return attribute.Length == 0 || ((ComVisibleAttribute)attribute[0]).Value;
		}

		private static string Clsid(Type type)
		{
			Guid guid = type.GUID;
			// Mono gives a class without GuidAttribute no GUID: one made from its names stands in.
			if (guid == Guid.Empty)
				using (MD5 md5 = MD5.Create())
					guid = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(type.Assembly.GetName().Name + ":" + type.FullName)));
			return "{" + guid.ToString().ToUpperInvariant() + "}";
		}

		private static string ProgId(Type type)
		{
			object[] progId = type.GetCustomAttributes(typeof(ProgIdAttribute), false);
			return progId.Length > 0 ? ((ProgIdAttribute)progId[0]).Value : type.FullName;
		}
	}
}
