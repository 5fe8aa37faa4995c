/*
 * Lists the ".ptf" template files in the configured template folder, finds one by name, and
 * previews trade rows through a loaded template. Listing and lookup each rescan the folder on
 * every call, so files added or removed show up without a restart. Preview reads the template from
 * its file, then passes it with both margins to a print worker.
 */
using System;
using System.Collections.Generic;

namespace LorbeTix.Biz
{
    class KDPrintService
    {
        public static List<KDPrintTemplateFile> GetTemplateFileList()
        {
            List<KDPrintTemplateFile> TemplateFileList = new List<KDPrintTemplateFile>();
            KDPrintTemplateFile TemplateFile;
            string[] Files = System.IO.Directory.GetFiles(Garroren.Utility.SysConfig.TemplateFilePath, "*.ptf");
            foreach (string Filename in Files)
            {
                TemplateFile = new KDPrintTemplateFile();
                TemplateFile.Filename = Filename;
                TemplateFileList.Add(TemplateFile);
            }
            // Non-"Sys_" templates go first and "Sys_" ones after, each group keeping the order
            // GetFiles returned, so two passes over the same list are needed.
            List<KDPrintTemplateFile> TemplateFileListNew = new List<KDPrintTemplateFile>();
            foreach (KDPrintTemplateFile TemplateFile1 in TemplateFileList)
            {
                if (!TemplateFile1.Name.StartsWith("Sys_"))
                {
                    TemplateFileListNew.Add(TemplateFile1);
                }
            }

            foreach (KDPrintTemplateFile TemplateFile1 in TemplateFileList)
            {
                if (TemplateFile1.Name.StartsWith("Sys_"))
                {
                    TemplateFileListNew.Add(TemplateFile1);
                }
            }
            return TemplateFileListNew;
        }

        public static KDPrintTemplateFile GetTemplateFileByName(string name)
        {
            KDPrintTemplateFile TemplateFile = null;
            string[] Files = System.IO.Directory.GetFiles(Garroren.Utility.SysConfig.TemplateFilePath, "*.ptf");
            // The first file whose Name matches wins; with no match the method returns null rather
            // than throwing.
            foreach (string Filename in Files)
            {
                TemplateFile = new KDPrintTemplateFile();
                TemplateFile.Filename = Filename;
                // Equals is an ordinal, case-sensitive comparison.
                if (TemplateFile.Name.Equals(name))
                {
                    return TemplateFile;
                }
            }
            return null;
        }

        public static void PreviewKDBill(KDPrintTemplateFile templateFile, List<Garroren.Model.TradeInfo> rows, int lrMargin, int udMargin)
        {
            KDPrintTemplate PrintTemplate = KDPrintTemplate.LoadFromFile(templateFile.Filename);
            // The margins go to the worker unchanged.
            PaiPaiKDPrintWorker PrintWorker = new PaiPaiKDPrintWorker(PrintTemplate, lrMargin, udMargin);
            PrintWorker.Preview(rows);
        }

    }
}
