using System;
using System.Collections;
using System.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
  public class LocationCollectionNT : CollectionBase
  {
    private Type m_ItemType = null;

    /// <summary>
    /// Derived collections fix the single accepted item type here.
    /// </summary>
    protected LocationCollectionNT(Type ItemType)
    {
      m_ItemType = ItemType;
    }

    protected CollectionPointNT this[int index]
    {
      get
      {
        return (CollectionPointNT)List[index];
      }
    }

    protected int Add(CollectionPointNT value)
    {
      return List.Add(value);
    }

    protected int IndexOf(CollectionPointNT value)
    {
      return List.IndexOf(value);
    }

    protected void Insert(int index, CollectionPointNT value)
    {
      List.Insert(index, value);
    }

    protected void Remove(CollectionPointNT value)
    {
      List.Remove(value);
      // Runs only after List.Remove returns; a value that is absent or of the wrong type throws
      // there, so no deletion event fires for it.
      value.FireCollectionPointDeletedEvent();
    }

    protected bool Contains(CollectionPointNT value)
    {
      return List.Contains(value);
    }

    protected override void OnInsert(int index, Object value)
    {
      // The type must match exactly; an instance of a subclass of the item type is rejected.
      if (value.GetType() != m_ItemType)
        throw new ArgumentException("Value must be of type " +
          m_ItemType.ToString(), "Value");
    }

    protected override void OnRemove(int index, Object value)
    {
      if (value.GetType() != m_ItemType)
        throw new ArgumentException("Value must be of type " +
          m_ItemType.ToString(), "Value");
    }

    protected override void OnSet(int index, Object oldValue, Object newValue)
    {
      if (oldValue.GetType() != m_ItemType)
        throw new ArgumentException("Old value must be of type " +
          m_ItemType.ToString(), "Old value");

      if (newValue.GetType() != m_ItemType)
        throw new ArgumentException("New value must be of type " +
          m_ItemType.ToString(), "New value");
    }

    /// <summary>
    /// CollectionBase calls this before every add, insert, remove and set, so the checks above
    /// repeat it.
    /// </summary>
    protected override void OnValidate(Object value)
    {
      if (value.GetType() != m_ItemType)
        throw new ArgumentException("Value must be of type " +
          m_ItemType.ToString(), "Value");
    }

    #region Rendering Methods
    public virtual CollectionPointNT FindNearestPoint(Point Location, int Threshold, Rectangle ScreenRectangle)
    {
      //Initialize the nearest distance encountered value to the maximum double value
      double NearestDistance = double.MaxValue;
      CollectionPointNT NearestPoint = null;

      //Loop for each collection point in the collection
      for (int i = 0; i < base.Count; i++)
      {
        double Distance = 0.0;//Used from the IsNear method

        //Check if the map touch point is located near this collection point
        if (this[i].IsNear(Location, Threshold, ScreenRectangle, out Distance))
        {
          //This collection point is nearer than the last nearest point
          if (NearestPoint == null || Distance < NearestDistance)
          {
            NearestPoint = this[i];
            NearestDistance = Distance;
          }
        }
      }

      // Null when the collection is empty or no point is within the threshold.
      return NearestPoint;
    }

    public virtual CollectionPointNT FindNearestPoint(LocationNT Location, int Threshold, Rectangle ScreenRectangle)
    {
      //Initialize the nearest distance encountered value to the maximum double value
      double NearestDistance = double.MaxValue;
      CollectionPointNT NearestPoint = null;

      //Loop for each collection point in the collection
      for (int i = 0; i < base.Count; i++)
      {
        double Distance = 0.0;//Used from the IsNear method

        //Check if the map location is located near this collection point
        if (this[i].IsNear(Location, Threshold, ScreenRectangle, out Distance))
        {
          //This collection point is nearer than the last nearest point
          if (NearestPoint == null || Distance < NearestDistance)
          {
            NearestPoint = this[i];
            NearestDistance = Distance;
          }
        }
      }

      return NearestPoint;
    }

    public virtual void Draw(ZenriTix.OBTATIX.FenteNor.WindowsCE.BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
    {
      for (int i = 0; i < base.Count; i++)
      {
        // Points are drawn in index order, so later points are painted over earlier ones.
        this[i].Draw(SurfaceBitmap, ScreenRectangle);
      }
    }
    #endregion
  }
}
