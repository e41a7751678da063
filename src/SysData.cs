using System;
using System.Data;

namespace App.Data
{
    /// <summary>
    /// The DataSet that every facade call hands back.
    /// </summary>
    [Serializable]
    public class SysData : DataSet
    {
    }
}
