/*
 * Prints a job's audit report on paper through the Windows Forms print dialog and System.Drawing.
 * Constructing an instance records the job id and whether a logger summary is wanted, shows the
 * dialog and, on OK, starts printing, which raises doc_PrintPage once per page. The first call
 * draws job details, the electricity rate table and each rate's weekday start times. With the
 * summary flag set, later calls draw a table of the job's data loggers, so many rows per page. The
 * fields pg, liLinesPerPageMax and liLastPage carry the page counter and page totals between
 * calls, and the totals are worked out only while the first page is drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using DB.Client;
using DL6.DBObj;
using System.Windows.Forms;
using DL6.Err;
using DL6.Upload;


namespace DL6.DataStruct
{
    /// <summary>
    /// Each constructor runs the whole print cycle at once, dialog included, so creating an
    /// instance is enough to print the report for one job.
    /// </summary>
    class Printing
    {
        /// <summary>
        /// Hundredths of an inch per inch, the unit of PaperSize and of the printer Graphics by
        /// default, so INCHES / 2 is half an inch and INCHES * 0.75f is three quarters of an inch.
        /// </summary>
        const float INCHES = 100;

        /// <summary>
        /// Prints only the first page, because the summary flag passed on is false.
        /// </summary>
        public Printing(int job)
        {
            BuildPrint(false, job);
        }
        /// <summary>
        /// With printingSummary true, the logger table pages follow the first page.
        /// </summary>
        public Printing(bool printingSummary, int job)
        {
            BuildPrint(printingSummary, job);
        }
        /// <summary>
        /// Stores the job id and flag in the fields doc_PrintPage reads, wires that handler to a
        /// new PrintDocument and prints only if the user confirms the dialog. Any exception is
        /// logged and not rethrown.
        /// </summary>
        public void BuildPrint(bool printingSummary, int job)
        {
            try
            {
                // Must be set before Print is called, since every page handler call reloads its
                // data by this id.
                jobId = job;
                
                printSummary = printingSummary;
                PrintDocument doc = new PrintDocument();
                doc.PrintPage += new PrintPageEventHandler(doc_PrintPage);
                PrintDialog dialog = new PrintDialog();
                dialog.Document = doc;
                // Print raises PrintPage repeatedly until a handler call leaves HasMorePages
                // false.
                if (dialog.ShowDialog() == DialogResult.OK) doc.Print();
            }
            catch (Exception e)
            {
                // Cancelling the dialog is not an error; only exceptions from building the dialog
                // or printing get here.
                ErrorLog.LogErr(e);
            }
        }
        int jobId;
        /// <summary>
        /// Zero-based index of the page being drawn. Page 0 is the job page and each later value is
        /// a logger page. It is advanced only inside doc_PrintPage.
        /// </summary>
        int pg = 0;
        bool printSummary = false;

        /// <summary>
        /// Logger rows per summary page. The first page may lower it to 48, and later pages use
        /// that value both for row ranges and for page count.
        /// </summary>
        int liLinesPerPageMax = 50;
        /// <summary>
        /// Index of the last page, so the total page count shown in footers is liLastPage + 1. It
        /// stays 0 unless a summary is printed.
        /// </summary>
        int liLastPage = 0;

        /// <summary>
        /// Draws one page per call. pg selects which page, and HasMorePages tells the print system
        /// whether to call again. Titles are drawn on every page before the switch.
        /// </summary>
        void doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                string text;
                // Regular 12 point for body text, 18 point for titles and section headings, and a
                // narrow bold 8 point for footers and the logger table.
                System.Drawing.Font fontArial = new Font("Arial", 12);
                System.Drawing.Font arialTitle = new Font("Arial", 18);
                System.Drawing.Font arialSummaryFoot = new Font("Arial Narrow", 8, FontStyle.Bold);
                Brush brush = new SolidBrush(Color.Black);
                Pen pen = new Pen(brush);

                // Portrait is forced on every page, so the width and height used for centring
                // below are portrait dimensions.
                e.PageSettings.Landscape = false;
                // The job, its loggers and the utility connection are fetched again on each page
                // call rather than kept between pages.
                JobConnection jobConnection = new JobConnection();
                Job job = jobConnection.GetJobInfo(jobId);
                LoggerConnection lc = new LoggerConnection();
                List<DataLogger> dataLoggers = lc.GetLoggersForJob(jobId);
                UtilityConnection utilityConnection = new UtilityConnection();

                float labelsY;

                // A quarter inch per line of text in these units.
                float labelHeight = 25f, itemHeight = 25f;
                float xPosition, yPosition;

                text = "Job Audit Data Summary";         
                // Centres the title by halving the space left after subtracting the measured text
                // width from the paper width. For example, a width of 850 and text 350 wide give x
                // = 250.
                xPosition = (e.PageSettings.PaperSize.Width - TextRenderer.MeasureText(text, arialTitle).Width) / 2;
                yPosition = INCHES/2;
                e.Graphics.DrawString(text, arialTitle, brush, new PointF(xPosition, yPosition));

                // This has to be the file name the program is going to subsequently upload as.
                text = "File: AD " + jobId.ToString() + "_" + string.Format("{0:yyMMdd}", DateTime.Today);
                // The date part is two-digit year, month and day, appended after the job id and an
                // underscore.
                xPosition = (e.PageSettings.PaperSize.Width - TextRenderer.MeasureText(text, arialTitle).Width) / 2;
                yPosition = INCHES * 0.75f;
                e.Graphics.DrawString(text, arialTitle, brush, new PointF(xPosition, yPosition));

                // Page 0 is the job and rate page. Every other value is a logger page or, once
                // past the last one, stops the job.
                switch (pg)
                {
                    // The first page.
                    case 0:
                            // Page totals are computed once here, before any logger page is drawn,
                            // because later pages only read them.
                            if (printSummary)
                            {
                                int logCount = dataLoggers.Count;
                                // The remainder is taken against the initial 50 rows per page.
                                int remainder = logCount % liLinesPerPageMax;
                                // When only one or two loggers would spill onto a last page, rows
                                // per page drop to 48. For example, 101 loggers give remainder 1,
                                // so 48 rows per page.
                                if (remainder < 3 &&  remainder > 0 ) liLinesPerPageMax -= 2;
                                // With 101 loggers this is 101 / 48 = 2, raised to 3 on the next
                                // line: three logger pages of 48, 48 and 5 rows, and "of 4" in
                                // footers. With 100 loggers the remainder is 0, so this gives 2
                                // and the footer reads "of 3".
                                liLastPage = logCount / liLinesPerPageMax ;
                                if (remainder != 0) ++liLastPage;
                            }

                        // Footer one inch above the paper's bottom edge. Without a summary,
                        // liLastPage is 0 and the footer ends in "(1 of 1)".
                        yPosition = e.PageSettings.PaperSize.Height - INCHES;
                        text = "(C)" + string.Format("{0:yyyy}",DateTime.Today)+ "  Example Devices, Inc.  " + DateTime.Now.ToString()+ " (1 of " + (liLastPage + 1) + ")";
                        xPosition = (e.PageSettings.PaperSize.Width - TextRenderer.MeasureText(text, arialSummaryFoot).Width) / 2;
                        e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(xPosition, yPosition));
                        // Second footer line, placed 75 units above the bottom, so it sits below
                        // the first footer line, which is 100 units above.
                        text = "Audit Data Report for  JobKey "+ jobId.ToString() + " made" + string.Format("{0:yyMMdd}", DateTime.Today) + "  ADC version: " + Upload.Upload.gtVersion ;
                        xPosition = (e.PageSettings.PaperSize.Width - TextRenderer.MeasureText(text, arialSummaryFoot).Width) / 2;
                        yPosition = e.PageSettings.PaperSize.Height - 75;
                        e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(xPosition, yPosition));

                        // Text(s) and location.
                        text = "Job Information";
                        // Section headings use a fixed x of 130, not centring.
                        xPosition = 130;
                        yPosition = INCHES;
                        e.Graphics.DrawString(text, arialTitle, brush, new PointF(xPosition, yPosition));
                        // Leaves one and a half label heights under the heading before the first
                        // data line.
                        yPosition += labelHeight * 1.5F;

                        // Print some (data-filled) labels
                        text = "Company:  " + job.CompanyName;
                        // Centred with the width of fontArial, which it is drawn in. The Project
                        // line reuses this x.
                        xPosition = (e.PageSettings.PaperSize.Width - TextRenderer.MeasureText(text, fontArial).Width) / 2;
                        e.Graphics.DrawString(text, fontArial, brush, new PointF(xPosition, yPosition));
                        yPosition += itemHeight;


                        text = "Project:  " + job.ProjectName;
                        e.Graphics.DrawString(text, fontArial, brush, new PointF(xPosition, yPosition));
                        yPosition += itemHeight;

                        text = "Date Installed : " + job.DateInstalled.ToShortDateString();
                        // From here on, lines start at a one-inch left margin.
                        xPosition = INCHES;
                        e.Graphics.DrawString(text, fontArial, brush, new PointF(xPosition, yPosition));
                        yPosition += itemHeight;

                        text = "Date Removed : " + job.DateRemoved.ToShortDateString();
                        e.Graphics.DrawString(text, fontArial, brush, new PointF(xPosition, yPosition));
                        yPosition += itemHeight;

                        text = "Building Type : " + job.BuildingType.Name;
                        e.Graphics.DrawString(text, fontArial, brush, new PointF(xPosition, yPosition));
                        yPosition += itemHeight;

                        text = "Building Size : " + job.BuildingSize.Name;
                        e.Graphics.DrawString(text, fontArial, brush, new PointF(xPosition, yPosition));
                        yPosition += itemHeight;

                        text = "Number of Shifts : " + job.NumShifts.ToString();
                        e.Graphics.DrawString(text, fontArial, brush, new PointF(xPosition, yPosition));
                        yPosition += itemHeight;

                        // Counts the same list that the summary pages print.
                        text = "Number of Loggers : " +  dataLoggers.Count();
                        e.Graphics.DrawString(text, fontArial, brush, new PointF(xPosition, yPosition));
                        yPosition += itemHeight;

                        UtilityScheme us = utilityConnection.GetUtilitySchemeForJob(jobId);

                        // Adds a blank line before the rate section.
                        yPosition += itemHeight;

                        text = "Electricity Rate Data";
                        xPosition = 130;
                        e.Graphics.DrawString(text, arialTitle, brush, new PointF(xPosition, yPosition));
                        xPosition = INCHES;
                        yPosition += itemHeight * 1.5F;
                        text = "Utility Company : " + us.CompanyName;
                        e.Graphics.DrawString(text, fontArial, brush, new PointF(xPosition, yPosition));
                        yPosition += itemHeight;
                        text = "Rate Schedule : " + us.ScheduleName;
                        e.Graphics.DrawString(text, fontArial, brush, new PointF(xPosition, yPosition));
                        // Leaves two lines of space before the rate table begins.
                        yPosition += (itemHeight * 2.0f);

                        // top marks the table's first row, which holds the "Rate n" headers. top2
                        // keeps that position for the outer box, because top is reused later.
                        // left2 is where the first rate column begins, 170 units right of the
                        // labels.
                        float top = yPosition, top2 = yPosition, left = xPosition, left2 = xPosition + 170;

                        // Labels start one row below top, so they line up with each rate's name,
                        // consumption and demand rows and leave the header row without a label.
                        yPosition += itemHeight;
                        // Write in the labels
                        text = "Rate name";
                        e.Graphics.DrawString(text, fontArial, brush, new PointF(xPosition, yPosition));
                        // Each line is drawn at the text's y, so it rules off the top of that row
                        // across the 170-wide label column.
                        e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition+170, (int)yPosition));


                        yPosition += itemHeight;
                        text = "Consumption $";
                        e.Graphics.DrawString(text, fontArial, brush, new PointF(xPosition, yPosition));
                        e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition + 170, (int)yPosition));

                        yPosition += itemHeight;
                        text = "Demand $";
                        e.Graphics.DrawString(text, fontArial, brush, new PointF(xPosition, yPosition));
                        e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition + 170, (int)yPosition));

                        yPosition += itemHeight;
                        // Closing rule under the last label row, at top + 4 item heights.
                        e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition + 170, (int)yPosition));

                        // Now fill in the values.
                        List<RateData> rates = utilityConnection.GetJobUtilityRateData(jobId);

                        int rateCount = 0; // how many rates?
                        foreach(RateData rd in rates)
                        {

                            // Each column restarts at the table top, so all rate columns share the
                            // label rows.
                            yPosition = top;
                            // The column x uses the count before it is incremented. For example,
                            // the third rate is drawn at left2 + 240.
                            xPosition = left2 + rateCount*120;

                            // Each one of these rates is going to occupy a separate column
                            ++rateCount;

                            // The first line is the rate number, the second will be the rate title and so forth.
                            text = "Rate " + rateCount.ToString();
                            e.Graphics.DrawString(text, fontArial, brush, new PointF(xPosition, yPosition));
                            // Outline it.
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point( (int)xPosition, (int)(yPosition + itemHeight)));
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition + 120, (int)yPosition));
                           

                            yPosition += itemHeight;
                            // Second row, beside the "Rate name" label.
                            text = rd.RateString.ToString();
                            e.Graphics.DrawString(text, fontArial, brush, new PointF(xPosition, yPosition));
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition, (int)(yPosition + itemHeight)));
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition + 120, (int)yPosition));
                            
                            
                            yPosition += itemHeight;
                            // The "f" format is fixed-point with the current culture's default
                            // number of decimal digits.
                            text = string.Format ("{0:f}",rd.ConsumptionRate);
                            e.Graphics.DrawString(text, fontArial, brush, new PointF(xPosition, yPosition));
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition, (int)(yPosition + itemHeight)));
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition + 120, (int)yPosition));
                            

                            yPosition += itemHeight;
                            text = string.Format("{0:f}", rd.DemandRate);
                            e.Graphics.DrawString(text, fontArial, brush, new PointF(xPosition, yPosition));
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition, (int)(yPosition + itemHeight)));
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition + 120, (int)yPosition));
                            
                            yPosition += itemHeight;
                            // Bottom rule of the column, at top + 4 item heights, level with the
                            // label column's closing rule.
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition + 120, (int)yPosition));


                            
                        }

                        // Both the label rows and every rate column end at top + 4 item heights,
                        // so the start-time section begins at the same place whether or not any
                        // rates exist.
                        yPosition += itemHeight;
                        // top now marks the start-time section. top2 still marks the start of the
                        // rate table for the final box.
                        top = yPosition;
                        xPosition = INCHES;

                        left = xPosition;
                        left2 = xPosition + 170;

                        // Heading over the time columns, which start at left2.
                        e.Graphics.DrawString ("Starting Time for the Rate" , fontArial, brush, new PointF(left2, yPosition));
                        xPosition = left;
                        yPosition += itemHeight;

                        // Casting 0 to 6 to DayOfWeek gives Sunday through Saturday. This matches
                        // the order in which the loop below prints each rate's times, so every
                        // time sits beside its day label.
                        for(int i=0; i<7; ++i)
                        {
                            DayOfWeek day = (DayOfWeek)i;
                            e.Graphics.DrawString(day.ToString(), fontArial, brush, new PointF(left, yPosition));
                            // xPosition equals left here, so each rule spans the 170-wide label
                            // column.
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)left, (int)yPosition), new System.Drawing.Point((int)xPosition+170, (int)yPosition));
                            yPosition += itemHeight;
                        }
                        // Closes the last day row.
                        e.Graphics.DrawLine(pen, new System.Drawing.Point((int)left, (int)yPosition), new System.Drawing.Point((int)xPosition+120, (int)yPosition));
                        // Resets left2 to the first rate column for the time columns.
                        left2 = left + 170;

                        foreach(RateData rd in rates)
                        {

                            // Each rate's column restarts at the section top. The increment that
                            // follows skips the heading row, so Sunday lands beside the Sunday
                            // label.
                            yPosition = top;


                            // Each one of these rates is going to occupy a separate column.
                            yPosition += itemHeight;
                            // ToShortTimeString follows the current culture's short time pattern.
                            text = rd.Sunday.ToShortTimeString();
                            e.Graphics.DrawString(text, fontArial, brush, new PointF(left2, yPosition));
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)left2, (int)yPosition), new System.Drawing.Point((int)left2, (int)(yPosition + itemHeight)));
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)left2, (int)yPosition), new System.Drawing.Point((int)left2 + 120, (int)yPosition));


                            yPosition += itemHeight;
                            text = rd.Monday.ToShortTimeString();
                            e.Graphics.DrawString(text, fontArial, brush, new PointF(left2, yPosition));
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)left2, (int)yPosition), new System.Drawing.Point((int)left2, (int)(yPosition + itemHeight)));
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)left2, (int)yPosition), new System.Drawing.Point((int)left2 + 120, (int)yPosition));

                            yPosition += itemHeight;
                            text = rd.Tuesday.ToShortTimeString();
                            e.Graphics.DrawString(text, fontArial, brush, new PointF(left2, yPosition));
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)left2, (int)yPosition), new System.Drawing.Point((int)left2, (int)(yPosition + itemHeight)));
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)left2, (int)yPosition), new System.Drawing.Point((int)left2 + 120, (int)yPosition));

                            yPosition += itemHeight;
                            text = rd.Wednesday.ToShortTimeString();
                            e.Graphics.DrawString(text, fontArial, brush, new PointF(left2, yPosition));
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)left2, (int)yPosition), new System.Drawing.Point((int)left2, (int)(yPosition + itemHeight)));
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)left2, (int)yPosition), new System.Drawing.Point((int)left2 + 120, (int)yPosition));

                            yPosition += itemHeight;
                            text = rd.Thursday.ToShortTimeString();
                            e.Graphics.DrawString(text, fontArial, brush, new PointF(left2, yPosition));
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)left2, (int)yPosition), new System.Drawing.Point((int)left2, (int)(yPosition + itemHeight)));
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)left2, (int)yPosition), new System.Drawing.Point((int)left2 + 120, (int)yPosition));

                            yPosition += itemHeight;
                            text = rd.Friday.ToShortTimeString();
                            e.Graphics.DrawString(text, fontArial, brush, new PointF(left2, yPosition));
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)left2, (int)yPosition), new System.Drawing.Point((int)left2, (int)(yPosition + itemHeight)));
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)left2, (int)yPosition), new System.Drawing.Point((int)left2 + 120, (int)yPosition));

                            yPosition += itemHeight;
                            text = rd.Saturday.ToShortTimeString();
                            e.Graphics.DrawString(text, fontArial, brush, new PointF(left2, yPosition));
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)left2, (int)yPosition), new System.Drawing.Point((int)left2, (int)(yPosition + itemHeight)));
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)left2, (int)yPosition), new System.Drawing.Point((int)left2 + 120, (int)yPosition));

                            yPosition += itemHeight;
                            // Moves to the next 120-wide column. After the loop, left2 is the
                            // right edge of the last column.
                            left2 += 120;

                            
                        }

                        // Outer box from the rate table's top to the end of the weekday rows,
                        // spanning the label column plus every rate column. With three rates it is
                        // 170 + 360 = 530 wide.
                        e.Graphics.DrawRectangle(pen,left,top2, left2-left , yPosition-top2);

                       
                        // Go to the next page
                        if (printSummary)
                        {
                            // Asks for another page and advances pg, so the next call takes the
                            // default branch and draws logger rows starting at index 0.
                            e.HasMorePages = true;
                            ++pg;
                        }
                        else e.HasMorePages = false;
                        break;

                    default:
                        // Stops once pg passes the last page or when no summary was requested, and
                        // draws nothing more on this page.
                        if (pg > liLastPage || printSummary == false) e.HasMorePages = false;
                        else
                        {
#region buildingLabels
                            // One-based page label. For example, pg 2 with liLastPage 3 reads
                            // "Page 3 of 4".
                            string header = "  Page " + (pg + 1) + " of " + (liLastPage + 1);
                            yPosition = e.PageSettings.PaperSize.Height - 75;
                            xPosition = (e.PageSettings.PaperSize.Width - TextRenderer.MeasureText(header, arialSummaryFoot).Width) / 2;
                            e.Graphics.DrawString(header, arialSummaryFoot, brush, new PointF(xPosition, yPosition));


                            // Table rows are 15 units tall, and the header box is two rows, 30
                            // units.
                            float tbheight = INCHES * 0.15f;
                            // The header's first row starts at y = 125 and its second row
                            // (labelsY) at 140. The table's left edge is at x = 50.
                            yPosition = 125.0f;
                            labelsY = yPosition + tbheight;
                            xPosition = 50.0f;
                            int boxHeight = (int)(2 * tbheight);

                            // Input #, Row 1 & 2
                            text = "Input";
                            // Justify.center is given the column's left x, the column width and
                            // the text, and its result is the x at which the text is drawn. Widths
                            // passed here must match the xPosition steps in the data rows.
                            e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(Justify.center(xPosition,60,text, arialSummaryFoot), yPosition));
                            text = "Order";
                            e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(Justify.center(xPosition,60,text, arialSummaryFoot), labelsY));
                            xPosition += 60.0f;
       

                            // Col 3.
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition, (int)(yPosition + boxHeight)));
                                text = "Serial";
                                e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(Justify.center(xPosition,60,text, arialSummaryFoot), yPosition));
                                text = "Number";
                                e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(Justify.center(xPosition,60,text, arialSummaryFoot), labelsY));
                                xPosition += 60.0f;

                            // Col 4 
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition, (int)(yPosition + boxHeight)));
    
                                text = "Room Location";
                                e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF( Justify.center(xPosition,200,text, arialSummaryFoot), labelsY));
                                xPosition += 200.0f;


                            // Col 5.
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition, (int)(yPosition + boxHeight)));
                                text = "Area Type";
                                e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(Justify.center(xPosition,100,text, arialSummaryFoot), labelsY));
                                xPosition += 100.0f;

                            // Col 6
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition, (int)(yPosition + boxHeight)));
                                text = "Delay";
                                e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(Justify.center(xPosition, 60, text, arialSummaryFoot), labelsY));
                                xPosition += 60.0f;


                            // Col 7
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition, (int)(yPosition + boxHeight)));
                                text = "Wattage";
                                e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(Justify.center(xPosition,120,text, arialSummaryFoot), yPosition));
                                // Rule under "Wattage" across both 60-wide sub-columns, splitting
                                // the header into the group label above and Existing/Retrofit
                                // below.
                                e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)(yPosition + tbheight)), new System.Drawing.Point((int)(xPosition + 120), (int)(yPosition + tbheight)));
                                


                                text = "Existing";
                                e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(Justify.center(xPosition,60,text, arialSummaryFoot), labelsY));
                                xPosition += 60.0f;

                            // This divider starts halfway down, so it separates only the Existing
                            // and Retrofit sub-columns.
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)(yPosition + tbheight)), new System.Drawing.Point((int)xPosition, (int)(yPosition + boxHeight)));
                                text = "Retrofit";
                                e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(Justify.center(xPosition,60,text, arialSummaryFoot), labelsY));
                                xPosition += 60.0f;

                            // Col 8
                            e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition, (int)(yPosition + boxHeight)));
                                text = "Shift By";
                                e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(Justify.center(xPosition,120,text, arialSummaryFoot), yPosition));
                                // "Shift By" spans 120 units, covering the four 30-wide
                                // sub-columns +/-, Days, Hours and Mins.
                                e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)(yPosition + tbheight)), new System.Drawing.Point((int)(xPosition + 120), (int)(yPosition + tbheight)));
                                

                                text = "+/-";
                                e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(Justify.center(xPosition,30,text, arialSummaryFoot), labelsY));
                                xPosition += 30.0f;

                                // Col 9
                                e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)(yPosition + tbheight)), new System.Drawing.Point((int)xPosition, (int)(yPosition + boxHeight)));
                                    text = "Days";
                                    e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(Justify.center(xPosition,30,text, arialSummaryFoot), labelsY));
                                    xPosition += 30.0f;

                                // Col 10
                                e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)(yPosition + tbheight)), new System.Drawing.Point((int)xPosition, (int)(yPosition + boxHeight)));
                                     text = "Hours";
                                    e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(Justify.center(xPosition,30,text, arialSummaryFoot), labelsY));
                                    xPosition += 30.0f;

                                // Col 11
                                e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)(yPosition + tbheight)), new System.Drawing.Point((int)xPosition, (int)(yPosition + boxHeight)));
                                    text = "Mins";
                                    e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(Justify.center(xPosition,30,text, arialSummaryFoot), labelsY));
                                    xPosition += 30.0f;


                                // Col 12
                                e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition, (int)(yPosition + boxHeight)));
                                text = "Group";
                                e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(Justify.center(xPosition,60,text, arialSummaryFoot), yPosition));
                                text = "No.";
                                e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(Justify.center(xPosition,60,text, arialSummaryFoot), labelsY));
                                


                                // The header box width is xPosition - 50 + 60, which closes after
                                // the 60-wide Group column. Here xPosition is 770, giving 780
                                // units from x = 50 to 830.
                                e.Graphics.DrawRectangle(pen, new Rectangle( new Point (50, (int)yPosition), new Size((int)( xPosition-50+60) , boxHeight )));

#endregion

                            // Data rows.
                                yPosition = labelsY;

                                // Index of the first logger on this page. Logger pages start at pg
                                // 1, so page 1 begins at 0 and page 2 at liLinesPerPageMax (50, or
                                // 48).
                                int dataRows = (pg - 1) * liLinesPerPageMax;

                                int i;
                                // Draws at most liLinesPerPageMax rows. The end index is
                                // exclusive, so page 1 with 50 rows covers 0 to 49.
                                for (i = dataRows; i < (pg * liLinesPerPageMax); ++i)
                                {
                                    // Running past the list ends the job after this page, which is
                                    // how a partly filled last page stops.
                                    if (i >= dataLoggers.Count)
                                    {
                                        e.HasMorePages = false;
                                        break;
                                    }
                                    // Each row goes one row lower. The first row lands at 155,
                                    // just under the 30-unit header box that started at 125.
                                    yPosition += tbheight;                         


                                    // Each row restarts at the table's left edge. The xPosition
                                    // steps below repeat the header column widths, and values are
                                    // drawn at a column's left edge, not centred.
                                    xPosition = 50;

                                    DataLogger log = dataLoggers[i];
                                    
                                    // One-based running number across all pages, so page 2 with 48
                                    // rows per page starts at 49.
                                    text = (i + 1).ToString();
                                    e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(xPosition, yPosition));
                                    text = log.SerialNumber;
                                    xPosition += 60.0f;
                                    e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition, (int)(yPosition + tbheight)));
                                    e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(xPosition, yPosition));
                                    
                                    text = log.RoomLocation;
                                    xPosition += 60.0f;
                                    e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition, (int)(yPosition + tbheight)));
                                    e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(xPosition, yPosition));

                                    
                                    text = log.AreaType.Name;
                                    xPosition += 200.0f;
                                    e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition, (int)(yPosition + tbheight)));
                                    e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(xPosition, yPosition));

                                    
                                    text = log.Delay.ToString();
                                    xPosition += 100.0f;
                                    e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition, (int)(yPosition + tbheight)));
                                    e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(xPosition, yPosition));

                                    
                                    text = log.ExistingWattage.ToString();
                                    xPosition += 60.0f;
                                    e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition, (int)(yPosition + tbheight)));
                                    e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(xPosition, yPosition));

                                    
                                    text = log.RetrofitWattage.ToString();
                                    xPosition += 60.0f;
                                    e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition, (int)(yPosition + tbheight)));
                                    e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(xPosition, yPosition));

                                    
                                    xPosition += 60.0f;
                                    e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition, (int)(yPosition + tbheight)));
                                    // A true ShiftAdd prints "+". Any other value prints "-".
                                    if (log.ShiftAdd) text = "+";
                                    else text = "-";
                                    e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(xPosition, yPosition));

                                    
                                    text = log.ShiftDays.ToString();
                                    xPosition += 30.0f;
                                    e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition, (int)(yPosition + tbheight)));
                                    e.Graphics.DrawString(text, arialSummaryFoot , brush, new PointF(xPosition, yPosition));

                                    
                                    text = log.ShiftHours.ToString();
                                    xPosition += 30.0f;
                                    e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition, (int)(yPosition + tbheight)));
                                    e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(xPosition, yPosition));

                                    
                                    text = log.ShiftMinutes.ToString();
                                    xPosition += 30.0f;
                                    e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition, (int)(yPosition + tbheight)));
                                    e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(xPosition, yPosition));

                                    
                                    // Group.
                                    xPosition += 30.0f;
                                    e.Graphics.DrawLine(pen, new System.Drawing.Point((int)xPosition, (int)yPosition), new System.Drawing.Point((int)xPosition, (int)(yPosition + tbheight)));
                                    // A GroupID of 0 leaves the Group cell blank. Otherwise the
                                    // group's name is shown.
                                    if (log.Group.GroupID != 0)
                                        text = log.Group.GroupName.ToString();
                                    else text = "";
                                    e.Graphics.DrawString(text, arialSummaryFoot, brush, new PointF(xPosition, yPosition));

                                    // Row box of the same 780-unit width as the header box.
                                    e.Graphics.DrawRectangle(pen, new Rectangle(new Point(50, (int)yPosition), new Size((int)(xPosition - 50 + 60), (int)tbheight)));
                                }

                                // Advanced after every logger page, so the next call draws the
                                // next range of rows.
                                ++pg;
                                // i equals the logger count when the list ran out, either early or
                                // exactly at the page's end. For example, 100 loggers at 50 per
                                // page end page 2 with i = 100. Otherwise another page is
                                // requested.
                                if (i == dataLoggers.Count) e.HasMorePages = false;
                                else e.HasMorePages = true;

                            }
                        break;
                    }
            }    
            catch (Exception ex)
            {
                // HasMorePages is set only near the end of each branch, so an exception before
                // then leaves it at its default of false, and the print job ends after this page.
                ErrorLog.LogErr(ex);
            }
        }
    }
}
