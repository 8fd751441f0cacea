/*
 * Finds the template directory of a module in the registry and builds paths to its subfolders. The
 * constructors combine the product registry path from RegHelper with the module name. They read
 * the Template value under that key in HKEY_LOCAL_MACHINE and record in IsInit whether this
 * worked. The Get...Path methods then append folder names taken from resources to that directory.
 */
using System;
using System.IO;
using BELDERIX.API.Core.Registry;
using BELDERIX.IM.API.Properties;
using Microsoft.Win32;

namespace BELDERIX.IM.API.DataModel
{
	public class DataModelRegHelper : RegHelper
	{
		private const string TEMPLATEPRODUCTNAME = "BELDERIX GIS Templates";
		private const string TEMPLATEVALUENAME = "Template";

		public bool IsInit { get; }

		public string ProductTemplateRegPath { get; }

		public string ProductTemplateDirectory { get; }

		public DataModelRegHelper(string moduleName, string releaseName) : base(
			TEMPLATEPRODUCTNAME, releaseName)
		{
			if (string.IsNullOrEmpty(moduleName))
			{
				throw new ArgumentNullException(string.Format(
					Resources.NullOrEmptyValueException, nameof(moduleName)));
			}

			// Any failure while resolving the directory is caught here. IsInit then stays false
			// and ProductTemplateDirectory stays null.
			try
			{
				ProductTemplateRegPath = Path.Combine(ProductRegPath, moduleName);
				ProductTemplateDirectory = GetProductTemplatePath();
				IsInit = true;
			}
			catch
			{
				IsInit = false;
			}
		}

		public DataModelRegHelper(string modulName) : base(TEMPLATEPRODUCTNAME)
		{
			if (string.IsNullOrEmpty(modulName))
			{
				throw new ArgumentNullException(string.Format(
					Resources.NullOrEmptyValueException, nameof(modulName)));
			}

			try
			{
				ProductTemplateRegPath = Path.Combine(ProductRegPath, modulName);
				ProductTemplateDirectory = GetProductTemplatePath();
				IsInit = true;
			}
			catch
			{
				IsInit = false;
			}
		}

		private string GetProductTemplatePath()
		{
			// A missing key yields null and reaches the throw below, while a missing Template
			// value makes ToString throw on null. The constructors catch either exception.
			var productTemplatePath = Registry.LocalMachine.OpenSubKey(ProductTemplateRegPath)
			                                 ?.GetValue(TEMPLATEVALUENAME)
			                                 .ToString();

			if (string.IsNullOrEmpty(productTemplatePath))
			{
				throw new Exception("The ProductTemplate-Path is not set in the registry or empty: "
				                    + ProductRegPath + ":Template");
			}

			return productTemplatePath;
		}

		public string GetDataChecksPath()
		{
			return GetInfo(Resources.Template_Dir_DataChecks);
		}

		public string GetExplorerManagerPath()
		{
			return GetInfo(Resources.Template_Dir_ExplorerManager);
		}

		public string GetFdoLayerManagerPath()
		{
			return GetInfo(Resources.Template_Dir_FdoLayerManager);
		}

		public string GetFormsPath()
		{
			return GetInfo(Resources.Template_Dir_Forms);
		}

		public string GetInterlisExportPath()
		{
			return GetInfo(Resources.Template_Dir_InterlisImport);
		}

		public string GetInterlisImportPath()
		{
			return GetInfo(Resources.Template_Dir_InterlisExport);
		}

		public string GetReportPath()
		{
			return GetInfo(Resources.Template_Dir_Reports);
		}

		public string GetTemplates()
		{
			return GetInfo(Resources.Template_Dir_Templates);
		}

		/// <summary>
		/// Callers should check IsInit first, because without a directory Path.Combine receives
		/// null and throws.
		/// </summary>
		private string GetInfo(string info)
		{
			return Path.Combine(ProductTemplateDirectory, info);
		}
	}
}
