/*
 * Manages print files of sales documents in the Settings.Wydruki_path folder: saving them as text
 * or binary, finding, listing and deleting them, and opening them in an external viewer. The
 * viewer last started by OpenFileInExternalApplication or Test is kept in the static process
 * field. When a file cannot be removed, SaveFile, DeleteFile and DeleteAll kill that viewer and
 * retry once. Every path is built by appending a name straight to Settings.Wydruki_path, with no
 * separator added.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;
using Obiekty;
using System.Data;
using EVNENIX.AppCode;

namespace SubiektGTMobile.AppCode
{
    public class DocFilesManager
    {
        public static string TEMPFILETXT;
        public static string TEMPFILEPDF;

        /// <summary>
        /// Runs once before first use: it removes leftover temp.pdf and temp.txt under PDA.Path and
        /// makes sure the print folder exists.
        /// </summary>
        static DocFilesManager()
        {
            TEMPFILETXT = PDA.Path + "\\temp.txt";
            TEMPFILEPDF = PDA.Path + "\\temp.pdf";

            if (File.Exists(TEMPFILEPDF))
                File.Delete(TEMPFILEPDF);
            if (File.Exists(TEMPFILETXT))
                File.Delete(TEMPFILETXT);

            if (!Directory.Exists(Settings.Wydruki_path))
                Directory.CreateDirectory(Settings.Wydruki_path);
        }

        /// <summary>
        /// Only the latest started process is kept; starting another replaces it, so an earlier
        /// viewer is no longer killed on a retry.
        /// </summary>
        public static Process process;

        /// <summary>
        /// Looks for the text print first, then the PDF one, and returns null when neither exists.
        /// Slashes in the number become underscores, so number A/1 gives A_1.txt, then A_1.pdf. The
        /// swap to .pdf replaces every .txt in the whole path.
        /// </summary>
        public static string GetFilePath(string numerDok)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(Settings.Wydruki_path);
            sb.Append(numerDok.Replace('/', '_'));
            sb.Append(".txt");
            string path = sb.ToString();
            if (File.Exists(path))
                return path;

            path = path.Replace(".txt", ".pdf");
            if (File.Exists(path))
                return path;

            return null;
        }

        public static string GetFileCreationTime(string filePath)
        {
            return File.GetCreationTime(filePath).ToString("d-MM-yyyy H:mm");
        }

        /// <summary>
        /// Type 1 adds .txt and type 2 adds .pdf; any other type leaves the name without an
        /// extension.
        /// </summary>
        private static string CreateFilePath(string fileName, int type)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(Settings.Wydruki_path);
            sb.Append(fileName);
            //txt = 1, pdf = 2
            if (type == 1)
                sb.Append(".txt");
            else if (type == 2)
                sb.Append(".pdf");

            return sb.ToString();
        }
        private static string CreateFilePath(string fileName)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(Settings.Wydruki_path);
            sb.Append(fileName);

            return sb.ToString();
        }

        /// <summary>
        /// A permanent save uses the name from GetNazwaPliku as given. A temporary save uses temp
        /// plus the type's extension inside the print folder, not the TEMPFILE paths. Any existing
        /// file is deleted first. If that fails, the last viewer is killed and the delete retried
        /// once; otherwise an exception naming the file is thrown.
        /// </summary>
        public static string SaveFile(Wydruk wydruk, bool notTemporary)
        {
            string path;
            if (notTemporary)
                path = CreateFilePath(wydruk.GetNazwaPliku());
            else
                path = CreateFilePath("temp", wydruk.Type);

            if (File.Exists(path))
            {
                try
                {
                    File.Delete(path);
                }
                catch (Exception)
                {
                    if (process != null)
                    {
                        try
                        {
                            process.Kill();
                            process = null;
                            File.Delete(path);
                        }
                        catch (Exception)
                        {
                            throw new Exception("Nie udało się zapisac pliku wydruku. Plik " + path.Substring(path.LastIndexOf("\\") + 1) + " jest używany przez inną aplikację.");
                        }
                    }
                    else
                    {
                        throw new Exception("Nie udało się zapisac pliku wydruku. Plik " + path.Substring(path.LastIndexOf("\\") + 1) + " jest używany przez inną aplikację.");
                    }
                }
            }

            //zapis pliku
            if (wydruk.Type == 1)
            {
                // Type 1 is written as UTF-8 text without a byte order mark, which a reprint would send
                // to the printer; every other type is written as raw bytes from
                // wydruk.Data.
                System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
	            string documentText =  wydruk.Tekst_Get();
	            encoding.GetBytes(documentText);

                FileStream file = null;
                StreamWriter sw = null;
                try
                {
                    file = File.Create(path);
                    sw = new StreamWriter(file, encoding);
                    sw.Write(documentText);
                    sw.Flush();
                    file.Close();
                    return path;
                }
                catch (IOException exp)
                {
                    // Only IOException is handled here: the partial file is closed and removed
                    // before a new exception is thrown, and other errors propagate unchanged.
                    if (file != null)
                        file.Close();
                    File.Delete(path);
                    throw new Exception("Wystąpił problem z zapisem pliku.\n\nPrawdopodobna przyczyna:\nBrak miejsca na zapisanie pliku.");
                }
            }
            else
            {
                FileStream file = null;
                try
                {
                    file = File.Create(path);
                    // Writes the whole Data array; an empty array gives an empty file.
                    file.Write(wydruk.Data, 0, wydruk.Data.Length);
                    file.Flush();
                    file.Close();
                    return path;
                }
                catch (IOException exp)
                {
                    // Same cleanup as the text branch: a partly written file is removed before the
                    // error about lack of space is thrown.
                    if (file != null)
                        file.Close();
                    File.Delete(path);
                    throw new Exception("Wystąpił problem z zapisem pliku.\n\nPrawdopodobna przyczyna:\nBrak miejsca na zapisanie pliku.");
                }
            }
        }

        /// <summary>
        /// Any name not ending in .TXT, in any letter case, uses the PDF settings. With an
        /// application set, the parameter string with (plik) replaced by the path becomes its
        /// arguments. With only a parameter string, that string after the same replacement is the
        /// program started. With neither, the file itself is started. For example, application X
        /// with parameter -o (plik) starts X with -o followed by the path.
        /// </summary>
        public static void OpenFileInExternalApplication(string filePath)
        {
            string aplikacja, parametr;

            if (filePath.ToUpper().EndsWith(".TXT"))
            {
                aplikacja = Settings.Wydruki_aplikacjaTXT;
                parametr = Settings.Wydruki_paramTXT;
            }
            else
            {
                aplikacja = Settings.Wydruki_aplikacjaPDF;
                parametr = Settings.Wydruki_paramPDF;
            }

            if (aplikacja.Length > 0)
                process = System.Diagnostics.Process.Start(aplikacja, parametr.Replace("(plik)", filePath));
            else if (parametr.Length > 0)
                process = System.Diagnostics.Process.Start(parametr.Replace("(plik)", filePath), null);
            else
                process = System.Diagnostics.Process.Start(filePath, null);
        }

        /// <summary>
        /// Applies the same three-way start rule with the given settings, but first requires the
        /// file to exist and throws otherwise.
        /// </summary>
        public static void Test(string application, string parameters, string filePath)
        {
            if (File.Exists(filePath))
            {
                if (application.Length > 0)
                    process = System.Diagnostics.Process.Start(application, parameters.Replace("(plik)", filePath));
                else if (parameters.Length > 0)
                    process = System.Diagnostics.Process.Start(parameters.Replace("(plik)", filePath), null);
                else
                    process = System.Diagnostics.Process.Start(filePath, null);
            }
            else
            {
                throw new Exception("Brak pliku " + filePath);
            }
        }

        /// <summary>
        /// Returns a table with name, creation time and type columns, with PDF rows before text
        /// rows. A type whose flag is false is not read, and both false gives an empty table with
        /// the three columns.
        /// </summary>
        public static DataTable GetWydruki(bool pdf, bool txt)
        {
            string[] pdffiles = null;
            if (pdf)
                pdffiles = Directory.GetFiles(Settings.Wydruki_path, "*.pdf");
            string[] txtfiles = null;
            if (txt)
                txtfiles = Directory.GetFiles(Settings.Wydruki_path, "*.txt");

            DataTable ret = new DataTable();
            ret.Columns.Add("Nazwa", typeof(string));
            ret.Columns.Add("Data utworzenia", typeof(DateTime));
            ret.Columns.Add("Typ pliku", typeof(string));

            if(pdffiles != null)
            {
                for (int i = 0; i < pdffiles.Length; i++)
                {
                    string file = pdffiles[i];
                    ret.Rows.Add(Path.GetFileName(file), File.GetCreationTime(file), "PDF");
                }
            }

            if (txtfiles != null)
            {
                for (int i = 0; i < txtfiles.Length; i++)
                {
                    string file = txtfiles[i];
                    ret.Rows.Add(Path.GetFileName(file), File.GetCreationTime(file), "TXT");
                }
            }

            return ret;
        }

        /// <summary>
        /// The given name is appended to the print folder as is; a failed delete kills the last
        /// viewer and retries once before throwing.
        /// </summary>
        public static void DeleteFile(string fileName)
        {
            try
            {
                File.Delete(CreateFilePath(fileName));
            }
            catch (Exception)
            {
                if (process != null)
                {
                    try
                    {
                        process.Kill();
                        process = null;
                        File.Delete(CreateFilePath(fileName));
                    }
                    catch (Exception)
                    {
                        throw new Exception("Nie udało się usunąć pliku wydruku. Plik " + fileName.Substring(fileName.LastIndexOf("\\") + 1) + " jest używany przez inną aplikację.");
                    }
                }
                else
                {
                    throw new Exception("Nie udało się usunąć pliku wydruku. Plik " + fileName.Substring(fileName.LastIndexOf("\\") + 1) + " jest używany przez inną aplikację.");
                }
            }
        }

        /// <summary>
        /// Deletes the print folder with everything in it and creates it again empty; on failure
        /// the last viewer is killed and both steps are retried once.
        /// </summary>
        public static void DeleteAll()
        {
            try
            {
                Directory.Delete(Settings.Wydruki_path, true);
                Directory.CreateDirectory(Settings.Wydruki_path);
            }
            catch (Exception)
            {
                if (process != null)
                {
                    try
                    {
                        process.Kill();
                        process = null;
                        Directory.Delete(Settings.Wydruki_path, true);
                        Directory.CreateDirectory(Settings.Wydruki_path);
                    }
                    catch (Exception)
                    {
                        throw new Exception("Nie udało się usunąć wszystkich wydruków. Sprawdź czy któryś z wydruków nie jest otwarty w innej aplikacji.");
                    }
                }
                else
                {
                    throw new Exception("Nie udało się usunąć wszystkich wydruków. Sprawdź czy któryś z wydruków nie jest otwarty w innej aplikacji.");
                }
            }
        }

    }
}
