/*
 * Declares a Unity component's fields: three integers and fixed-size string arrays.
 */
using UnityEngine;
using System;

public partial class prijemni : MonoBehaviour
{
    private int counter, check, poeni2;
    /// <summary>
    /// Each table allocates 3000 rows of 3 strings, all starting null.
    /// </summary>
    String[,] imeSOLDELIO = new String[3000, 3];
    String[,] imeDALREBEX = new String[3000, 3];
    public String[] poeni=new String[100];
    


}
