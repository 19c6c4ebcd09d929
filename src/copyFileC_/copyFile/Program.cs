/*
 * Replaces one file with another from three command-line arguments, keeping the old file as a
 * renamed backup, then starts a program. The backup rename must happen before the copy, because
 * the copy target is the old path and the copy fails if a file is still there.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace copyFile {
    class Program {
        static void Main(String[] args) {
            Console.Title="替换libcurl.dll";
            if (args.Length!=3) {
                MessageBox.Show("参数错误");
                return;
            }
            // Arguments encode spaces as '^', so "C:\Program^Files\a.dll" becomes "C:\Program
            // Files\a.dll".
            string newFile=args[0].Replace('^',' ');
            string old=args[1].Replace('^',' ');
            string restart=args[2].Replace('^',' ');
            try {
                new FileInfo(old).MoveTo(old+"备份");
                MessageBox.Show(string.Format("如遇到arcmap不能启动，请删除{0},并将{1}重命名，删除【备份】二字，重启Arc",old,old+"备份"),"提醒");
            } catch (Exception e) {
                MessageBox.Show(e.Message,"删除libcurl.dll时出错");
                return;
            }
            try {
                File.Copy(newFile,old);
            } catch (Exception e) {
                // Undoes the earlier rename so the original file is back in place when the copy
                // fails.
                File.Move(old+"备份",old);
                MessageBox.Show(e.Message,"复制文件时出错");
                return;
            }
            Console.WriteLine("文件复制完成，正在重起");
            // The third argument is passed as-is to Process.Start.
            System.Diagnostics.Process.Start(restart);
        }
    }
}
