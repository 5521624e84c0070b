/*
 * Keeps a 1-based list of WinForms controls that starts with an existing control and grows by
 * copies of it on the same parent. AddNewCtl builds each copy from element 1, either by reflection
 * or by copying a fixed set of properties, then offsets it and wires the shared mouse handler.
 * Each element's Tag holds its 1-based position, so the handler can tell copies apart. Remove
 * drops copies from the end but keeps the original.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;

namespace MtTrace
{
	internal class MtCtlArray: CollectionBase
	{
		readonly Control		Parent;
		/// <summary>
		/// Shared handler attached to the original and to every copy.
		/// </summary>
		readonly MouseEventHandler	Event;

		public MtCtlArray(Control OldCtl, MouseEventHandler OldEvent)
		{
			Parent=OldCtl.Parent;
			Event=OldEvent;
			OldCtl.MouseClick+=Event;
			// Tag equals the control's 1-based position, as for copies.
			OldCtl.Tag=1;
			List.Add(OldCtl);
		}

		/// <summary>
		/// Returns the count of properties differing between the reflection clone and the original
		/// when Code is true, else 0; originals other than TextBox, Label, CheckBox or RadioButton
		/// throw.
		/// </summary>
		public int AddNewCtl(bool Code)
		{
			Control NewCtl;
			if (this[1] is TextBox)		NewCtl=new TextBox();
			else if (this[1] is Label)	NewCtl=new Label();
			else if (this[1] is CheckBox)	NewCtl=new CheckBox();
			else if (this[1] is RadioButton)NewCtl=new RadioButton();
			else throw new Exception(string.Format("Für {0} gibt es keine Clone-Methode.", this[1].Name));
			if (Code)
			{// Anzeige ist identisch mit Original -> nur zum Kompilieren
				Control l;
				if (this[1] is TextBox)		l=(TextBox)CloneObject(this[1]);
				else if (this[1] is Label)	l=(Label)CloneObject(this[1]);
				else if (this[1] is CheckBox)	l=(CheckBox)CloneObject(this[1]);
				else if (this[1] is RadioButton)l=(RadioButton)CloneObject(this[1]);
				else throw new Exception(string.Format("Für {0} gibt es keine Clone-Methode.", this[1].Name));
				List.Add(l);
				Parent.Controls.Add(l);
				// After the add, Count is the new element's 1-based index.
				l.Tag=Count;
				if (l is TextBox)
				{
					l.MouseDown+=Event;
					// Copy n sits (n-1)*20 pixels below the original, e.g. the third at +40.
					l.Top+=(Count-1)*20;
				}
				if (l is Label)
				{// Label
					l.MouseDown+=Event;
					l.Top+=(Count-1)*20;
				}
				if (l is CheckBox)
				{// CheckBox
					l.MouseClick+=Event;
					l.Top+=(Count-1)*20;
				}
				if (l is RadioButton)
				{// RadioButton
					l.MouseClick+=Event;
					// Element 2 goes 20 right, element 16 goes 300 right; element 17 drops 20 down
					// and restarts at +0.
					l.Top+=(Count<=16	?0:20);		// zwei Spalten
					l.Left+=(Count-1)*20-(Count<=16?0:320);
					l.Enabled=false;
				}
				return CompareCtl(l, this[1]);
			}
			else
			{	// Anzeige unterscheidet sich
				List.Add(NewCtl);
				Parent.Controls.Add(NewCtl);
				NewCtl.Tag=Count;
				Control l=this[1];
				NewCtl.Name=l.Name;
				NewCtl.Font=l.Font;
				NewCtl.Width=l.Width;
				NewCtl.Height=l.Height;
				NewCtl.Anchor=l.Anchor;
				NewCtl.Cursor=l.Cursor;
				NewCtl.Location=l.Location;
				NewCtl.ForeColor=l.ForeColor;
				NewCtl.BackColor=l.BackColor;
				if (NewCtl is TextBox)
				{
					NewCtl.MouseDown+=Event;
					NewCtl.Top+=(Count-1)*20;
					TextBox x=(TextBox)this[1];
					((TextBox)NewCtl).ReadOnly=x.ReadOnly;
					((TextBox)NewCtl).WordWrap=x.WordWrap;
					((TextBox)NewCtl).TextAlign=x.TextAlign;
					((TextBox)NewCtl).Multiline=x.Multiline;
					((TextBox)NewCtl).BorderStyle=x.BorderStyle;
				}
				if (NewCtl is Label)
				{// Label
					NewCtl.MouseDown+=Event;
					NewCtl.Top+=(Count-1)*20;
					Label x=(Label)this[1];
					((Label)NewCtl).TextAlign=x.TextAlign;
					((Label)NewCtl).BorderStyle=x.BorderStyle;
				}
				if (NewCtl is CheckBox)
				{// CheckBox
					NewCtl.MouseClick+=Event;
					NewCtl.Top+=(Count-1)*20;
				}
				if (NewCtl is RadioButton)
				{// RadioButton
					NewCtl.MouseClick+=Event;
					NewCtl.Top+=(Count<=16	?0:20);		// zwei Spalten
					NewCtl.Left+=(Count-1)*20-(Count<=16?0:320);
					NewCtl.Enabled=false;
				}
				return 0;
			}
		}

		/// <summary>
		/// Counts readable properties whose values are both non-null and not Equal; a null on
		/// either side is not counted.
		/// </summary>
		private int CompareCtl(Control NewCtl, Control TestCtl)
		{// alle Properties in NewCtl werden in TestCtl verglichen
			Type		TypNew=NewCtl.GetType();
			Type		TypTes=TestCtl.GetType();
			PropertyInfo[]	Props1=TypNew.GetProperties();
			PropertyInfo[]	Props2=TypTes.GetProperties();
			int Count=0;
			foreach (PropertyInfo pInfo in Props1)
			{// alle Properties
				if (pInfo.CanRead)
				{
					object objVal1=pInfo.GetValue(NewCtl, null);
					object objVal2=pInfo.GetValue(TestCtl, null);
					if (objVal1!=null && objVal2!=null) if (!objVal1.Equals(objVal2)) Count++;
				}
			}
			return(Count);
		}

		private object CloneObject(object Obj)
		{
			Type		Typ = Obj.GetType();
			PropertyInfo[]	Props = Typ.GetProperties();
			// Creates the instance through the type's parameterless constructor.
			object NewObj = Typ.InvokeMember("",  BindingFlags.CreateInstance,  null, Obj, null);
			foreach(PropertyInfo pInfo in Props)
			{
				if (pInfo.CanWrite)
				{
					pInfo.SetValue(NewObj, pInfo.GetValue(Obj, null), null);
				}
			}
			return NewObj;
		}

		/// <summary>
		/// this[1] is the original and this[Count] the newest copy; index 0 throws.
		/// </summary>
		public Control this[int Index] => (Control)List[Index-1];

		public void Remove()
		{
			if (Count>1)
			{
				Parent.Controls.Remove(this[Count]);
				// Disposed before RemoveAt so this[Count] still finds it.
				this[Count].Dispose();
				List.RemoveAt(Count-1);
			}
		}
	}
}
