/*
 * Wraps an ArrayList whose items are disposed together: Dispose() disposes each item, clears the
 * list and drops it, while the finalizer only marks the wrapper disposed; any exception during
 * disposal is swallowed.
 */
using System;
using System.Collections;
using System.Windows.Forms;

public class DisposableList : IDisposable, IEnumerable
{
 bool m_bDisposed;
 ArrayList m_al;

 public DisposableList(ArrayList al)
 {
  m_al = al;
 }

 ~DisposableList()
 {
  Dispose(false);
 }

 public void Dispose()
 {
  Dispose(true);
  System.GC.SuppressFinalize(this);
 }

 protected virtual void Dispose(bool disposing)
 {
  if(m_bDisposed == false)
  {
   try
   {
    if(disposing)
    {
     if(m_al != null)
     {
      foreach(IDisposable oDisposable in m_al)
      {
       oDisposable.Dispose();
      }
      
      m_al.Clear();
      m_al = null;
     }
    }
   }
   catch(System.Exception)
   {
   }
  }
  
  m_bDisposed = true;
 }

 public ArrayList Controls
 {
  get
  {
   // Returns the list given to the constructor, which becomes null once Dispose() has run.
   return m_al;
  }
 }

 public bool IsDisposed
 {
  get
  {
   return m_bDisposed;
  }
 }

 public IEnumerator GetEnumerator()
 {
  return m_al.GetEnumerator();
 }
}
