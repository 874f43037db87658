/*
 * Declares the file-system operations that shared code calls through a platform implementation.
 * These are app and license paths built from a light and a full folder name, existence checks,
 * create, delete, copy and move, reads and writes as text, lines, bytes or streams, path parts,
 * length and write time, and three async operations. The two picker operations report their
 * outcome in a RETURN_CODE.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace TalleVio.Interfacce
{
    public interface ILocalFiles
    {
        string AssetBaseWeb();
        /// <summary>
        /// ApplicationPathInRoot and PathFileLicenze take the same two folder names.
        /// </summary>
        string ApplicationPath(string AppDirLight, string AppDir);
        string ApplicationPathInRoot(string AppDirLight, string AppDir);
        void DirectoryMove(string pathFrom, string pathTo);
        string PathFileLicenze(string AppDirLight, string AppDir);
        void CreaDirectoryIfNotExist(string path);
        void CreaFileIfNotExist(string path);
        bool DirectoryExist(string path);
        bool FileExist(string path);
        void DirectoryDelete(string path);
        /// <summary>
        /// Checks a folder path for a lock file and answers with a bool.
        /// </summary>
        bool ExistFileLockInFolder(string path);
        void FileDelete(string path);
        void FileCopy(string from, string to);
        void FileMove(string from, string to);
        void FileWriteAllText(string path, string content, Encoding encoding);
        void FileWriteAllBytes(string path, byte[] bytes);
        /// <summary>
        /// Overload with an explicit Encoding; the one-argument FileReadAllLine and FileReadAllText
        /// below take none.
        /// </summary>
        string[] FileReadAllLine(string path, Encoding encoding);
        string FileReadAllText(string path, Encoding encoding);
        void FileWriteAllStream(string path, Stream stream);
        void FileAppendContent(string path, string content);
        string[] FileReadAllLine(string path);
        string FileReadAllText(string path);
        byte[] FileReadAllBytes(string path);
        /// <summary>
        /// FileStream and FileStreamCreateNew hand a Stream back to the caller.
        /// </summary>
        Stream FileStream(string path);
        Stream FileStreamCreateNew(string path);
        string FileNameFromPath(string path);
        string DirectoryNameFromPath(string path);
        string FileExtensionFromPath(string path);
        /// <summary>
        /// File length as a 64-bit integer.
        /// </summary>
        System.Int64 FileLenghtFromPath(string path);
        DateTime FileLastWriteTimeFromPath(string path);
        string PathFromFile(string path);
        string[] ListDirectory(string path);
        string[] ListDirectoryInDirectory(string path);
        /// <summary>
        /// Takes the content already in a MemoryStream together with its content type.
        /// </summary>
        Task SaveAndOpen(string filename, string contentType, MemoryStream stream);
        /// <summary>
        /// Title is optional; success, message and file name come back in RETURN_CODE.
        /// </summary>
        Task<RETURN_CODE> SelectFolderAndSaveFile(string filename, MemoryStream stream, string Title = null);
        Task<RETURN_CODE> SelectFileBackup(string Title = null);
    }
}
