/*
 * Builds 20 bars whose open is the bar index and whose close is random, then prints a 5-period
 * simple moving average of the closes, one value per bar. Each window is read from the front of an
 * array that loses its first element per pass, and the first four bars get 0 because no full
 * window ends there.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace ConsoleApp1
{
    public class Program
    {
        public class ChartData
        {
            public int Open { get; set; }
            public int Close { get; set; }

            public ChartData(int open, int close)

            {
                this.Open = open;
                this.Close = close;
            }
        }
        public static void Main(string[] args)
        {
            Console.WriteLine("Sma Technical indicator point values:");

            List<ChartData> chartdata_list = new List<ChartData>();
            List<int> sma_value_list = new List<int>();

            int period_input = 5;
            int ma_sum_value = 0;
            int length = 20;


            int[] temp = new int[length];

            var rand_close = new Random();


            for (int i = 0; i < length; i++)
            {
                int open = i;
                // Next(50) returns 0 to 49, so every average stays within that range.
                int close = rand_close.Next(50);

                chartdata_list.Add(new ChartData(open, close));

            }

            for (int i = 0; i < length; i++)
            {
                temp[i] = chartdata_list[i].Close;
            }

            int datalength = temp.Length;

            List<int> cal_sma_list = new List<int>();
            //calculate moving average
            while (datalength >= period_input)
            {
                ma_sum_value = 0;

                for (int i = 0; i < period_input; i++)
                {
                    ma_sum_value = ma_sum_value + temp[i];
                }

                // Integer division truncates, so a window summing to 123 yields 24.
                ma_sum_value = ma_sum_value / period_input;

                cal_sma_list.Add(ma_sum_value);

                // Dropping the first element slides the window by one, so 20 closes give 20 - 5 +
                // 1 = 16 averages.
                temp = temp.Skip(1).ToArray();

                datalength = temp.Length;

            }

            for (int i = 0; i < length; i++)
            {
                if (i < period_input - 1)
                {
                    sma_value_list.Add(0);
                }
                else
                {
                    // Bar 4 takes the first average, at index 0, and bar 19 the last, at index 15.
                    sma_value_list.Add(cal_sma_list[i - (period_input - 1)]);
                }
            }

            foreach (int smavalue in sma_value_list)
            {

                Console.WriteLine("{0}", smavalue);

            }

            // Waits for a key press.
            Console.ReadKey();


        }
    }
}
