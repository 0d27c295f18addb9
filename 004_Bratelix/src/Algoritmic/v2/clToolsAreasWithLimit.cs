/*
 * Decides which of four rectangular machine areas can take a piece, then reduces them to one. Each
 * clAreaLimit gives a rectangle and an optional size cap, and each toolIntervalArea list gives the
 * tool numbers or ranges allowed in that area. filterCorrectAreas checks areas 1 to 4 in order and
 * appends the digit of each one that passes to validAreas. It then hands that string to
 * getBiggestArea, which keeps the area with the largest cap; toolIsUsed does the tool matching.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace Bratelix.Algoritmic.v2
{
	public class clAreaLimit
	{
		/// <summary>
		/// Zero means no cap on piece size; a positive value rejects larger pieces.
		/// </summary>
		public int maxSquareMillimeters = 0;
		public double xmin = 0;
		public double xmax = 0;
		public double ymin = 0;
		public double ymax = 0;
	}
	public class clToolsAreasWithLimit
	{
		public clAreaLimit Area1 = new clAreaLimit();
		public clAreaLimit Area2 = new clAreaLimit();
		public clAreaLimit Area3 = new clAreaLimit();
		public clAreaLimit Area4 = new clAreaLimit();
		public List<string> toolIntervalArea1;
		public List<string> toolIntervalArea2;
		public List<string> toolIntervalArea3;
		public List<string> toolIntervalArea4;
		/// <summary>
		/// validAreas is appended to, not cleared, so the caller's starting text is kept in front.
		/// On return it holds the one chosen digit, or "0" when nothing passed. Each entry of
		/// toolsUsed must be a numeric string, or int.Parse throws.
		/// </summary>
		public void filterCorrectAreas(ref string validAreas,int pieceDimension,ArrayList toolsUsed)
		{
			// An area counts only if its rectangle is well formed: minima are non-negative and
			// maxima strictly above them. An untouched all-zero area is therefore skipped.
			if(Area1.xmin >= 0 && Area1.xmax > Area1.xmin && Area1.ymin >= 0 && Area1.ymax > Area1.ymin)
			{
				bool areaIsValid = true;
				if(Area1.maxSquareMillimeters > 0 && pieceDimension > Area1.maxSquareMillimeters)
				{
					areaIsValid = false;
				}
				// A null or empty tool list, or one whose first entry is "0", places no tool
				// restriction. Otherwise every tool used must match some entry, and one miss
				// rejects the area.
				if(toolIntervalArea1 != null && toolIntervalArea1.Count > 0)
				{
					if(areaIsValid && toolIntervalArea1[0] != "0")
					{
						foreach(string toolUsed in toolsUsed)
						{
							if(!toolIsUsed(toolIntervalArea1,int.Parse(toolUsed)))
							{
								areaIsValid = false;
								break;
							}
						}
					}
				}
				if(areaIsValid)
				{
					validAreas += "1";
				}
			}
			if(Area2.xmin >= 0 && Area2.xmax > Area2.xmin && Area2.ymin >= 0 && Area2.ymax > Area2.ymin)
			{
				bool areaIsValid = true;
				if(Area2.maxSquareMillimeters > 0 && pieceDimension > Area2.maxSquareMillimeters)
				{
					areaIsValid = false;
				}
				if(toolIntervalArea2 != null && toolIntervalArea2.Count > 0)
				{
					if(areaIsValid && toolIntervalArea2[0] != "0")
					{
						foreach(string toolUsed in toolsUsed)
						{
							if(!toolIsUsed(toolIntervalArea2,int.Parse(toolUsed)))
							{
								areaIsValid = false;
								break;
							}
						}
					}
				}
				if(areaIsValid)
				{
					validAreas += "2";
				}
			}
			if(Area3.xmin >= 0 && Area3.xmax > Area3.xmin && Area3.ymin >= 0 && Area3.ymax > Area3.ymin)
			{
				bool areaIsValid = true;
				if(Area3.maxSquareMillimeters > 0 && pieceDimension > Area3.maxSquareMillimeters)
				{
					areaIsValid = false;
				}
				if(toolIntervalArea3 != null && toolIntervalArea3.Count > 0)
				{
					if(areaIsValid && toolIntervalArea3[0] != "0")
					{
						foreach(string toolUsed in toolsUsed)
						{
							if(!toolIsUsed(toolIntervalArea3,int.Parse(toolUsed)))
							{
								areaIsValid = false;
								break;
							}
						}
					}
				}
				if(areaIsValid)
				{
					validAreas += "3";
				}
			}
			if(Area4.xmin >= 0 && Area4.xmax > Area4.xmin && Area4.ymin >= 0 && Area4.ymax > Area4.ymin)
			{
				bool areaIsValid = true;
				if(Area4.maxSquareMillimeters > 0 && pieceDimension > Area4.maxSquareMillimeters)
				{
					areaIsValid = false;
				}
				if(toolIntervalArea4 != null && toolIntervalArea4.Count > 0)
				{
					if(areaIsValid && toolIntervalArea4[0] != "0")
					{
						foreach(string toolUsed in toolsUsed)
						{
							if(!toolIsUsed(toolIntervalArea4,int.Parse(toolUsed)))
							{
								areaIsValid = false;
								break;
							}
						}
					}
				}
				if(areaIsValid)
				{
					validAreas += "4";
				}
			}
			// Example: if areas 1 and 3 pass, validAreas is "13" and getBiggestArea picks between
			// them by cap.
			if(validAreas == "")
			{
				validAreas = "0";
			}
			else
			{
				validAreas = getBiggestArea(validAreas);
			}
		}
		/// <summary>
		/// Scans the digits in order, taking the first as the starting best and replacing it only
		/// on a strictly larger cap. Ties therefore keep the earlier area, and a cap of 0 loses to
		/// any positive cap. Example: "134" with caps 500000, 800000 and 800000 returns "3". A
		/// single character comes back unchanged.
		/// </summary>
		private string getBiggestArea(string areas)
		{
			string area = "";
			double biggerQuantity = 0;
			if(areas != null && areas != "")
			{
				if(areas.Length > 1)
				{//se ci sono più bellinoni selezionano il bellinone massimo
					for(int i = 0; i < areas.Length; i++)
					{
						string bellinone = areas.Substring(i,1);
						if(area == "")
						{
							area = bellinone;
							switch(bellinone)
							{
								case "1":
									biggerQuantity=Area1.maxSquareMillimeters;
									break;
								case "2":
									biggerQuantity=Area2.maxSquareMillimeters;
									break;
								case "3":
									biggerQuantity=Area3.maxSquareMillimeters;
									break;
								case "4":
									biggerQuantity=Area4.maxSquareMillimeters;
									break;
							}
						}
						else
						{
							switch(bellinone)
							{
								case "1":
									if(Area1.maxSquareMillimeters > biggerQuantity)
									{
										biggerQuantity = Area1.maxSquareMillimeters;
										area = bellinone;
									}
									break;
								case "2":
									if(Area2.maxSquareMillimeters > biggerQuantity)
									{
										biggerQuantity = Area2.maxSquareMillimeters;
										area = bellinone;
									}
									break;
								case "3":
									if(Area3.maxSquareMillimeters > biggerQuantity)
									{
										biggerQuantity = Area3.maxSquareMillimeters;
										area = bellinone;
									}
									break;
								case "4":
									if(Area4.maxSquareMillimeters > biggerQuantity)
									{
										biggerQuantity = Area4.maxSquareMillimeters;
										area = bellinone;
									}
									break;
							}
						}
					}
				}
				else
				{
					return areas;
				}
			}
			else
			{
				return ""; 
			}
			return area;
		}
		/// <summary>
		/// Entries with a dash are inclusive ranges; the others are single numbers. Null and empty
		/// entries are skipped, and a zero start, end or number never matches. Example: entries
		/// "30-100" and "120" match tools 60 and 120 but not 110.
		/// </summary>
		private bool toolIsUsed(List<string> toolInterval ,int idTool)
		{
			if(toolInterval != null)
			{
				foreach(string tool in toolInterval)
				{
					if(tool != null)
					{
						if(tool != "")
						{
							//se la condizione inizia con 0 non va a buon fine, quindi non vale. se viene usultato l'utensile n° 60 e la condizione è 60 vale. se la condizione è un range, es. 30-100, e il numero dell'utensile rientra tra i valori, vale
							if(tool.IndexOf("-") != -1)
							{
								char[] charSeparators = new char[] {'-'};
								string[] tools = tool.Split(charSeparators);
								int toolStart = int.Parse(tools[0]);
								int toolEnd = int.Parse(tools[1]);
								if(toolStart != 0 && toolEnd != 0 && (idTool>=toolStart && idTool<=toolEnd))
								{
									return true;
								}
							}
							else
							{
								int toolSingle = int.Parse(tool);
								if(toolSingle != 0 && idTool == int.Parse(tool))
								{
									return true;
								}
							}
						}
					}
				}
			}
			return false;
		}
	}
}
