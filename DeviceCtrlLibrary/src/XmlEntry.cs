/*
 * Describes one command entry with its name, view, set and execute strings, parameters, tag,
 * limits and version, all as plain get/set properties. Because this is a struct, assigning it
 * copies every field, although the Parameters array is still shared between the copies.
 */
using System;

namespace DeviceCtrlLibrary
{
  public struct XmlEntry
  {
    private string name;
    private bool existed;
    private string view;
    private string set;
    private string execute;
    private Object[] parameters;
    private string tag;
    private int max;
    private int min;
    /// <summary>
    /// Left at 0 when never set, as are Maximum and Minimum.
    /// </summary>
    private float version;

    public string Name
    {
      get { return name; }
      set { name = value; }
    }
    public bool Existed
    {
      get { return existed; }
      set { existed = value; }
    }
    public string View
    {
      get { return view; }
      set { view = value; }
    }
    
    public string Set
    {
      get { return set; }
      set { set = value; }
    }
    
    public string Execute
    {
      get { return execute; }
      set { execute = value; }
    }
    
    public Object[] Parameters
    {
      get { return parameters; }
      set { parameters = value; }
    }

    public string Tag
    {
      get { return tag; }
      set { tag = value; }
    }
    public int Maximum
    {
      get { return max; }
      set { max = value; }
    }
    public int Minimum
    {
      get { return min; }
      set { min = value; }
    }
    public float Version
    {
      get { return version; }
      set { version = value; }
    }
  }
}
