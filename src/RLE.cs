using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows;
using System.Windows.Forms;
using System.Collections;

namespace mSXdevtools.MSXLibrary
{
	public class RLE
	{
		
		private const byte RLEWB_CONTROL = 128;
		
			
		/// <summary>
		/// Writes (count, value) pairs, where count is the full run length from 1 to 255, and ends
		/// with a 0 count. It needs at least two bytes, because data[i + 1] is read on the first
		/// pass. Example: {5,5,7} gives {2,5, 1,7, 0}.
		/// </summary>
		public byte[] GetRLE(byte[] data)
		{
			int i;
			byte count;
			byte[] arrayReturn;
			
			// lista de salida (variable)
			ArrayList outputList = new ArrayList();
			
			// init
			// count holds the equal neighbours seen so far, so the run length is count + 1.
			count = 0;
			i = 0;
			
			do
			{
				// dato actual
				byte currentData = data[i];
				
				// compara con próximo dato
				if (currentData == data[i + 1])
				{
					// dato igual, incrementa count
					count++;
					
					// se llenó el máximo
					
					if (count == 255) 
					{
						// A count of 255 here means 256 equal bytes. Only 255 are written, and
						// byte i + 1 starts the next run.
						outputList.Add(255);
						outputList.Add(currentData);
						
						// resetea el contador
						count = 0;
						
						// The loop stops before the last index, so a last byte left alone after a
						// flush is written here.
						if (i == data.Length - 2)
						{
							// el último dato queda solo
							outputList.Add(1);
							outputList.Add(data[data.Length - 1]);
						}
					}							
				}
				else
				{
					// distinto, agrega count y resetea
					outputList.Add(count + 1);
					outputList.Add(currentData);
					
					count = 0;
					
					// Writes the last byte when it differs from the one before it. In that case
					// count stays 0 and the block after the loop writes nothing.
					if (i == data.Length - 2)
					{
						// este dato es el último
						outputList.Add(1);
						outputList.Add(data[data.Length - 1]);
					}
				}
					
				// siguiente dato
				i++;
				
			}
			while (i < data.Length - 1);
			
			// termina, agrega lo que falto de count
			if (count > 0) 
			{
				// After the loop i is the last index, so this flushes a run that reaches the end.
				outputList.Add(count + 1);
				outputList.Add(data[i]);
			}
			
			// coloca el cierre
			outputList.Add(0);
			
			// lee la lista a un array
			arrayReturn = new byte[outputList.Count];
			
			for (int j = 0; j < outputList.Count; j++)
			{
				// The list holds both boxed ints and bytes, so each item goes through ToByte.
				arrayReturn[j] = Conversions.ToByte(outputList[j]);
			}
			
			
			return arrayReturn;
		}
		
		//**********************************************************************		
		
		public byte[] GetRLE_WB(byte[] data)
		{
			byte currentData, count;
			int pos;
			byte[] arrayReturn;
			
			// lista de salida (variable)
			ArrayList outputList = new ArrayList();
			
			// init
			count = 0;
			pos = 0;
			
			do
			{
				// dato actual
				currentData = data[pos];
				
				int nextDataIndex = pos + 1;

                // Capping count at 254 keeps a run at 255 bytes or fewer, and keeps 255 free for
                // the end marker.
                while ((nextDataIndex < data.Length) && (currentData == data[nextDataIndex]) && (count < 254))
                {
                    count++;
                    nextDataIndex++;
                }

                // count is repeats beyond the first, so only runs of three or more become control,
                // count, value. Example: {9,9,9,9} gives {128,3,9}.
                if (count > 1) 
                {
                	// dato comprimible, agrega el control y al final el dato
                	outputList.Add(RLEWB_CONTROL);
                	outputList.Add(count);
                	outputList.Add(currentData);
                    pos = nextDataIndex;
                }
                else
                {
                    // dato no comprimible,
                	// si es igual a RLEWB_CONTROL agrega el escape y el dato.
                	if (currentData == RLEWB_CONTROL)
                	{
                		// A count of 0 can never follow the control byte in a run, so 128,0 stands
                		// for a literal 128.
                		outputList.Add(RLEWB_CONTROL);
                		outputList.Add(0);		// dato igual a 0 - escapado para control
                	}
                	else
                	{
                        // agrega el dato a la lista de salida.
                		outputList.Add(currentData);
                	}
                        
                	
                	
                	// siguiente dato
                    pos++;
                }
                
                // resetea el contador repetido
                count = 0;				
                
			}
			while (pos < data.Length);
						
			
			// coloca el cierre
			outputList.Add(RLEWB_CONTROL);
			outputList.Add(255);
			
			// lee la lista a un array
			arrayReturn = new byte[outputList.Count];
			
			for (int j = 0; j < outputList.Count; j++)
			{
				arrayReturn[j] = Conversions.ToByte(outputList[j]);
			}
			
			return arrayReturn;
		}
	}
}
