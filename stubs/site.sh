#!/bin/sh
# Stand-in for the product's programme and logo site: serves stubs/site/ (laid out like DataBase\)
# with Python's http.server on 127.0.0.1:8765, the "Site" setting of bin/Short-TV.exe.config. Before
# serving it writes Data List.txt and the file of the current week (two channels, every day).
cd "$(dirname "$0")/site"
m=$(($(date +%u) - 1))
week="$(date -d "-$m days" +%d.%m.%Y) - $(date -d "$((6 - m)) days" +%d.%m.%Y)"
printf '%s\r\n' "$week" > "Data List.txt"
for d in 0 1 2 3 4 5 6; do
	day=$(date -d "$((d - m)) days" +%d.%m.%Y)
	printf '%s Первый канал\r\n\r\n06:00 Новости\r\n[Утренний выпуск]\r\n21:00 Время\r\n\r\n' "$day"
	printf '%s Россия 1\r\n\r\n08:00 Утро России\r\n20:00 Вести\r\n\r\n' "$day"
done > "$week.txt"
exec python3 -m http.server --bind 127.0.0.1 8765
