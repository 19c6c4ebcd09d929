/*
 * Runs copyFile.exe in-process on fresh files while a timer closes each opened form and logs its
 * title to boxes, then checks the results.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class ProgramTests {
    /// <summary>
    /// The space in the folder name exercises path handling; boxes starts null, and += treats that
    /// as empty.
    /// </summary>
    string dir=Directory.CreateDirectory("a b"+Guid.NewGuid())+"/",boxes;

    void Run(params string[] names) {
        File.WriteAllText(dir+"n","new");
        File.WriteAllText(dir+"o","old");
        // The script proves it ran by creating a file at its own path plus "x".
        File.WriteAllText(dir+"r","#!/bin/sh\n>\"$0x\"");
        System.Diagnostics.Process.Start("chmod","+x \""+dir+"r\"").WaitForExit();
        // Fires after 99 ms, then every 999 ms, closing one form per tick.
        using (new System.Threading.Timer(_=>{
            foreach (Form f in Application.OpenForms) {
                boxes+=f.Text+"|";
                f.Invoke((Action)f.Close);
                break;
            }
        },null,99,999))
            AppDomain.CurrentDomain.ExecuteAssembly("copyFile.exe",Array.ConvertAll(names,n=>(dir+n).Replace(' ','^')));
    }

    [Fact]
    public void SwapsAndRestarts() {
        Run("n","o","r");
        Assert.True(System.Threading.SpinWait.SpinUntil(()=>File.Exists(dir+"rx"),5000));
        Assert.Equal("old",File.ReadAllText(dir+"o备份"));
        Assert.Equal("new",File.ReadAllText(dir+"o"));
        Assert.Equal("提醒|",boxes);
    }

    [Fact]
    public void WrongArgumentCount() {
        // A fourth argument must yield exactly one untitled form.
        Run("n","o","r","");
        Assert.Equal("|",boxes);
    }
}
