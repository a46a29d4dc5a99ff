/*
 * Strongly typed resource accessor that creates one ResourceManager for this assembly's embedded
 * resources on first use and stores an optional culture override.
 */
namespace LANBEREX.ETLDatabaseService.Properties
{
	//------------------------------------------------------------------------------
	//
	// 此代码已由工具生成。
	//
	// 对此文件的更改可能会导致不正确的行为，并且如果
	// 重新生成代码，这些更改将会丢失。
	//
	//------------------------------------------------------------------------------

	/// <summary>
	///   强类型资源类，用于查找本地化字符串等。
	/// </summary>
	// 此类是由 StronglyTypedResourceBuilder
	// 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
	// 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
	// (以 /str 作为命令选项)，或重新生成 VS 项目。
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Resources {
		
		/// <summary>
		/// Null until CachedResourceManager is first read, then reused for every later read.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceMan;
		
		/// <summary>
		/// Stays null unless Culture is set; this class only stores the value.
		/// </summary>
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources() {
		}
		
		/// <summary>
		///   返回此类使用的缓存的 ResourceManager 实例。
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager CachedResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					// The base name must match the embedded resource name in this assembly, or
					// later lookups through this manager throw MissingManifestResourceException.
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LANBEREX.ETLDatabaseService.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		/// <summary>
		///   使用此强类型资源类，为所有资源查找
		///   重写当前线程的 CurrentUICulture 属性。
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
	}
}
