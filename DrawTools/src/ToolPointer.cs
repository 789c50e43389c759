using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrawTools
{
	//
	// Rappresenta il tool di Selezione
	//
	public class ToolPointer : Tool
	{
		// Definizione delle modalità di selezione
		private enum SelectionMode { None, NetSelection, Move, Size }

		// Modalità di resize
		private SelectionMode selectMode;

		// Oggetto di cui viene effettuato il resize
		private DrawObject resizedObject;

		// Handle dell'oggetto di cui viene effettuato il resize
		private int resizedObjectHandle;

		// Ultimo punto di selezione del mouse
		private System.Drawing.Point lastPoint = new Point (0, 0);

		// Punto iniziale di selezione del mouse
		private System.Drawing.Point startPoint = new Point (0, 0);

		public ToolPointer ()
		{
		}

		//
		// Al click del mouse effettua l'hittest per l'oggetto. Se l'hittest è positivo setta la 
		// modalità su Resize per quell'oggetto.
		//
		public override void OnMouseDown (DrawArea drawArea, MouseEventArgs e)
		{
			
			// Ridefinisce la modalità inizialmente.
			selectMode = SelectionMode.None;

			// Punto del mouse
			Point p = new Point (e.X, e.Y);

		
			//
			//Seleziono l'oggetto
			//
			int c2 = drawArea.GraphicsList.SelectionCount; //conta gli oggetti selezionati
           
			// Handles are tested only on objects that are already selected, and before any body
			// hit. A result above 0 is a handle, 0 is the body and -1 is a miss.
			for (int i = 0; i < c2; i++) //scorre gli oggetti selezionati
			{
				DrawObject o = drawArea.GraphicsList.GetSelectedObject(i); //get dell'oggetto della lista
				int n = o.HitTest(p); //determina se il punto specificato è contenuto all'interno dell'oggetto

				//se è tra i punti di resize
				if (n > 0)
				{
					selectMode = SelectionMode.Size; //la modalità è Size
					resizedObject = o; //oggetto da ridimensionare
					resizedObjectHandle = n; //viene fuori il numero del pt che viene toccato

					// While resizing, only the grabbed object stays selected.
					drawArea.GraphicsList.UnselectAll();
					o.Selected = true;
					break;
				}
			}

			//
			// Se non trova un oggetto selezionato cerca eventuali altri oggetti attivi e 
			// setta la modalità Move.
			//
			if (selectMode == SelectionMode.None)
			{
				int count = drawArea.GraphicsList.Count; //conta il # oggetti nella lista
				DrawObject o = null;

				for(int i=0; i<count; i++)
				{
					// The first object in list order whose body contains the point wins.
					if (drawArea.GraphicsList[i].HitTest(p) == 0)
					{
						o = drawArea.GraphicsList[i]; //se il punto cliccato fa parte dell'oggetto, oggetto o è l'oggetto 
						break;
					}
				}

				if (o != null)
				{
				
					selectMode = SelectionMode.Move;

					// Without Ctrl, clicking an unselected object replaces the selection. Clicking
					// one that is already selected keeps the group, so the whole group moves
					// together.
					if ((Control.ModifierKeys & Keys.Control) == 0 && !o.Selected)
						drawArea.GraphicsList.UnselectAll();

					o.Selected = true;

					// Cursore
					drawArea.Cursor = Cursors.SizeAll;
				}
			}

			// Se non ci sono oggetti attivi setta la modalità di selezione 
			// netta (NetSelection).
			if (selectMode == SelectionMode.None)
			{
				// A click on empty space clears the selection unless Ctrl is held.
				if ((Control.ModifierKeys & Keys.Control) == 0)
					drawArea.GraphicsList.UnselectAll();
		
				selectMode = SelectionMode.NetSelection;
			}

			lastPoint.X = e.X;
			lastPoint.Y = e.Y;

			startPoint.X = e.X;
			startPoint.Y = e.Y;

			// Capture keeps mouse events arriving while dragging outside the area; OnMouseUp
			// releases it.
			drawArea.Capture = true;
			drawArea.Refresh();
		}

		//
		//Durante il movimento del mouse, imposta il cursore e nel caso di una modalità specifica
		//agisce di conseguenza
		//
		public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
		{
			Point point = new Point(e.X, e.Y);
			//
			// Cambio del cursore in base a dove si trova:
			//  sopra un handle di resize assumono forma differente a seconda dell'orientamento dell'handle se stiamo allungando su un verso o un altro ecc.
			//
			if (e.Button == MouseButtons.None)
			{
				Cursor cursor = null;
				for(int i=0; i<drawArea.GraphicsList.Count; i++)
				{
					int n = drawArea.GraphicsList[i].HitTest(point);
					if (n > 0)
					{
						cursor = drawArea.GraphicsList[i].GetHandleCursor(n);
						break;
					}
				}

				if (cursor == null)
					cursor = Cursors.Default;

				drawArea.Cursor = cursor;
			}

			//
			// La modalità viene impostata in base all'azione dell'utente
			//
			if (e.Button == MouseButtons.Left)
			{
				// The deltas are measured from the previous move event, not from the press, so
				// each move shifts the objects by a small step.
				int deltaX = e.X - lastPoint.X;
				int deltaY = e.Y - lastPoint.Y;

				// lastPoint is updated before the bounds check, so motion made outside the work
				// area is dropped rather than saved up.
				lastPoint.X = e.X;
				lastPoint.Y = e.Y;
				
				if (selectMode == SelectionMode.Size)
				{
					// Se stiamo magnificando l'oggetto viene chiamata la funzione specifica.
					if (resizedObject != null)
					{
						resizedObject.MoveHandleTo(point, resizedObjectHandle);
						drawArea.SetDirty();
						drawArea.Refresh();
					}
				}


				Int32 db;

                // This is the lower limit in pixels: the label value times 8, minus 8. For
                // example, 50 gives 392. The label text must parse as an integer.
                db = (Convert.ToInt32(Form1.label11.Text) * 8) - 8;
				
                //
				//Se l'oggetto si trova all'interno dell'area di lavoro
				//
				if (e.X <= 640 && e.Y <= db && e.X > 0 && e.Y > 0)
				{
					//Trasla lo/li oggetti selezionati da mouse
					if (selectMode == SelectionMode.Move)
					{
						// Objects move only while the pointer stays within 1..640 horizontally and
						// 1..db vertically.
						for (int i = 0; i < drawArea.GraphicsList.SelectionCount; i++)
						{
							DrawObject o = drawArea.GraphicsList.GetSelectedObject(i);
							o.Move(deltaX, deltaY);
						}

						drawArea.Cursor = Cursors.SizeAll;
						drawArea.SetDirty();
						drawArea.Refresh();
					}
				}

                //se sto muovendo la selezione netta ridisegna l'area
                if (selectMode == SelectionMode.NetSelection)
                {
                    drawArea.Refresh();
                }



            }
        }

        //Al rilascio del mouse resetta le variabili impostate precedentemente:
        //se precedentemente utilizzavamo la selezione netta seleziona gli oggetti nel rettangolo e setta la modalità su none
        //se precedentemente stavamo effettuando una magnificazione la modalità di resize passa a null
        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
		{

			if (selectMode == SelectionMode.NetSelection)
			{
				// Seleziona gli oggetti toccati dal rettangolo tra il punto iniziale e il rilascio.
				drawArea.GraphicsList.SelectInRectangle(DrawRectangle.GetNormalizedRectangle(startPoint.X, startPoint.Y, e.X, e.Y));
				selectMode = SelectionMode.None;
			}

			// Normalizzazione del rettangolo di selezione
			if (resizedObject != null)
			{
				// Normalizing after a resize keeps width and height positive when a handle was
				// dragged past the opposite edge.
				resizedObject.Normalize();
				resizedObject = null;
			}

			drawArea.Capture = false;
			drawArea.Refresh();
		}
	}
}
